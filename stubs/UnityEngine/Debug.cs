// Stand-in for the Unity engine: Debug, printing to standard output; isDebugBuild from UNITY_DEBUG_BUILD ("0": a release build).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static bool? s_DebugBuild;

		// True unless UNITY_DEBUG_BUILD is "0"; the host or a test may set it.
		public static bool isDebugBuild
		{
			get { return s_DebugBuild ?? (s_DebugBuild = Environment.GetEnvironmentVariable("UNITY_DEBUG_BUILD") != "0").Value; }
			set { s_DebugBuild = value; }
		}

		internal static void ResetFromEnvironment() { s_DebugBuild = null; }

		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
	}
}
