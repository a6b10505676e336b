// Test helper: starts the game as Play does (the stand-in scenes, 30 frames a second), each test on its own data
// folders and from a fresh process state, with the server stand-in behind http_proxy; taps and waits as a player.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Player
{
	static ApiServer.Server server;

	public readonly string DataPath;

	public Player(bool debugBuild = true)
	{
		DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(DataPath, "persistent"));
		Environment.SetEnvironmentVariable("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(DataPath, "cache"));
		Environment.SetEnvironmentVariable("UNITY_DEBUG_BUILD", debugBuild ? "1" : "0");
		if (server == null) {
			server = new ApiServer.Server(0);
			server.Start();
		}
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
		Restart();
	}

	/// <summary>A new process on the same data folders: static state starts over, nothing is loaded.</summary>
	public void Restart()
	{
		Host.Reset();
		foreach (Type type in typeof(PersonalData).Assembly.GetTypes().Concat(typeof(IABPlugin).Assembly.GetTypes().Where(t => t.Namespace == null))) {
			FreshStatics(type);
			if (type.BaseType != null && type.BaseType.IsConstructedGenericType) {
				FreshStatics(type.BaseType);
			}
		}
		IABPlugin.SetPaid(false);
	}

	static void FreshStatics(Type type)
	{
		if (type.ContainsGenericParameters || typeof(Delegate).IsAssignableFrom(type)) {
			return;
		}
		foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
			if (!field.IsLiteral && !field.IsInitOnly) {
				field.SetValue(null, null);
			}
		}
		if (type.TypeInitializer != null) {
			// Reflection won't run a static constructor twice; a call in IL does.
			var initializer = new DynamicMethod("Initialize", null, Type.EmptyTypes, type.Module, true);
			ILGenerator il = initializer.GetILGenerator();
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			initializer.Invoke(null, null);
		}
	}

	/// <summary>Builds the title scene as Play does.</summary>
	public Player Start()
	{
		Scene.Scenes.Register();
		Application.LoadLevel(Scene.Scenes.Title);
		Host.Frame();
		return this;
	}

	/// <summary>Starts and taps through the captions, the scroll and the title into the main view.</summary>
	public Player StartMainView()
	{
		Start();
		Tap("ReplayWindow");
		Tap("ScrollWindow");
		Tap("TitleStartBtn");
		Wait(2);
		Assert.True(IsActive("MainGameView/GameManager") || GameObject.FindObjectOfType<GameManager>() != null);
		return this;
	}

	public void Wait(float seconds)
	{
		Host.Run(seconds);
	}

	/// <summary>Taps the active object of that name or path, then runs a frame.</summary>
	public void Tap(string nameOrPath)
	{
		GameObject target = GameObject.Find(nameOrPath);
		Assert.True(target != null, "nothing active is named " + nameOrPath);
		Assert.True(UICamera.Tap(target), "touch is off");
		Host.Frame();
	}

	/// <summary>Runs frames until done, for at most that much game time, and asserts it came.</summary>
	public static void WaitFor(Func<bool> done, float seconds = 10)
	{
		for (int i = 0; i < seconds / Host.FrameTime && !done(); i++) {
			Host.Frame();
		}
		Assert.True(done());
	}

	public static bool IsActive(string nameOrPath)
	{
		return GameObject.Find(nameOrPath) != null;
	}

	public static string Text(string nameOrPath)
	{
		return GameObject.Find(nameOrPath).GetComponent<UILabel>().text;
	}

	/// <summary>Answers the open native dialog and gives back its text.</summary>
	public static string Answer(bool ok)
	{
		string text = DialogManager.Instance.Pending;
		Assert.NotNull(text);
		DialogManager.Instance.Answer(ok);
		return text;
	}
}
