// Stand-in for the Unity engine: Time, advanced only by Host.Frame (Host.FrameTime of game time a frame, scaled by timeScale).
namespace UnityEngine
{
	public static class Time
	{
		internal static double s_Time, s_Unscaled;
		internal static float s_DeltaTime;
		internal static bool s_InFixedUpdate;

		public static float time { get { return (float)s_Time; } }

		// Inside FixedUpdate this is the fixed step, like Unity.
		public static float deltaTime { get { return s_InFixedUpdate ? Host.FrameTime : s_DeltaTime; } }
		public static float unscaledDeltaTime { get { return Host.FrameTime; } }

		// Advances with the frames (unscaled), not with the wall clock, so runs are repeatable.
		public static float realtimeSinceStartup { get { return (float)s_Unscaled; } }

		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;

		internal static void Reset()
		{
			s_Time = s_Unscaled = 0;
			s_DeltaTime = 0f;
			s_InFixedUpdate = false;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}
