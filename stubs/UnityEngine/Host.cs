// Stand-in for the Unity engine: Host, the frame driver that Play, the scene stand-in and the tests call (no such class in Unity).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 30f;   // game time of one frame, and the fixed step

		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
		static bool s_InFrame;
		static string s_PendingLevel;
		static double s_FixedTime;

		public static bool QuitRequested { get; internal set; }

		// One frame: Start of new scripts, FixedUpdate and physics, Update, coroutines, LateUpdate, OnGUI,
		// end-of-frame coroutines, destroys, then a level load asked for during the frame.
		public static void Frame()
		{
			s_InFrame = true;
			try
			{
				Time.frameCount++;
				Time.s_DeltaTime = FrameTime * Time.timeScale;
				Time.s_Time += Time.s_DeltaTime;
				Time.s_Unscaled += FrameTime;
				WWW.WaitForPending(FrameTime);

				Lifecycle.RunStarts();
				s_FixedTime += Time.s_DeltaTime;
				while (s_FixedTime >= FrameTime * 0.999)
				{
					s_FixedTime -= FrameTime;
					Time.s_InFixedUpdate = true;
					Lifecycle.RunAll("FixedUpdate");
					Time.s_InFixedUpdate = false;
					Lifecycle.StepPhysics(FrameTime);
				}
				Lifecycle.RunAll("Update");
				Coroutines.RunAfterUpdate();
				Lifecycle.AdvanceAnimators(Time.s_DeltaTime);
				Lifecycle.RunAll("LateUpdate");
				Lifecycle.RunAll("OnGUI");
				Coroutines.RunEndOfFrame();
				Lifecycle.ProcessDestroys();
			}
			finally
			{
				Time.s_InFixedUpdate = false;
				s_InFrame = false;
			}
			if (s_PendingLevel != null)
			{
				string level = s_PendingLevel;
				s_PendingLevel = null;
				LoadLevelNow(level);
			}
		}

		// Frames until that much game time (unscaled) has passed; stops early once Application.Quit was called.
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		// Application.Quit and the host's end: as Unity does, the live scripts get OnApplicationQuit and PlayerPrefs
		// are written; once a run, and Host.Run stops.
		public static void Quit()
		{
			if (QuitRequested) return;
			QuitRequested = true;
			Lifecycle.RunAll("OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// For tests: every object goes (DontDestroyOnLoad ones too), then time, prefabs, the quit flag and the
		// environment-given settings start over; PlayerPrefs are read again from the persistentDataPath.
		public static void Reset()
		{
			Lifecycle.DestroyScene(true);
			s_Prefabs.Clear();
			s_PendingLevel = null;
			s_FixedTime = 0;
			QuitRequested = false;
			Time.Reset();
			Input.acceleration = Vector3.zero;
			Debug.ResetFromEnvironment();
			Application.ResetFromEnvironment();
			WWW.ResetClient();
			PlayerPrefs.Load();
		}

		// Application.LoadLevel(name) runs build; while it runs, Awake/OnEnable wait until it returns (as in a scene file, fields are set first).
		public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }

		// A new prefab root for Resources.Load(path). It never runs lifecycle; Instantiate of it makes live objects.
		// Parent a new object under it before adding components (AddComponent on a live active object runs Awake at once),
		// or build the prefab inside a scene build, where Awake waits.
		public static GameObject Prefab(string path)
		{
			var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			Lifecycle.MakeAsset(go);
			s_Prefabs[path] = go;
			return go;
		}

		// During a frame the level loads at its end; outside a frame (the host's first scene) at once.
		internal static void LoadLevel(string name)
		{
			if (s_InFrame) s_PendingLevel = name;
			else LoadLevelNow(name);
		}

		static void LoadLevelNow(string name)
		{
			if (!s_Scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Lifecycle.DestroyScene(false);
			Lifecycle.Build(build);
		}
	}
}
