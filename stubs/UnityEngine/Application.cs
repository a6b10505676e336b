// Stand-in for the Unity engine: Application (level loading through Host, data folders from environment variables, Quit, OpenURL, reachability).
using System;
using System.IO;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static string s_Persistent, s_Cache;

		// UNITY_PERSISTENT_DATA_PATH, else a folder under the system temp folder (read at first use and at Host.Reset).
		public static string persistentDataPath { get { return s_Persistent ?? (s_Persistent = Folder("UNITY_PERSISTENT_DATA_PATH", "persistent")); } }

		// UNITY_TEMPORARY_CACHE_PATH, else a folder under the system temp folder.
		public static string temporaryCachePath { get { return s_Cache ?? (s_Cache = Folder("UNITY_TEMPORARY_CACHE_PATH", "cache")); } }

		static string Folder(string variable, string fallback)
		{
			string path = Environment.GetEnvironmentVariable(variable);
			if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "unity-standin", fallback);
			path = Path.GetFullPath(path).TrimEnd('/');
			Directory.CreateDirectory(path);
			return path;
		}

		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		internal static void ResetFromEnvironment() { s_Persistent = s_Cache = null; }

		// Everything but the DontDestroyOnLoad objects goes, and the scene registered with Host.RegisterScene is built
		// (at the end of the frame, or at once when called outside a frame).
		public static void LoadLevel(string name) { Host.LoadLevel(name); }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		// Host.Quit: OnApplicationQuit, PlayerPrefs written, and Host.Run stops.
		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Host.Quit();
		}
	}
}
