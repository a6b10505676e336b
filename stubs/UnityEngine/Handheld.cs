// Stand-in for the Unity engine: Handheld, whose activity indicator prints when it starts and stops.
using System;

namespace UnityEngine
{
	public static class Handheld
	{
		public static void StartActivityIndicator() { Console.WriteLine("ActivityIndicator: start"); }
		public static void StopActivityIndicator() { Console.WriteLine("ActivityIndicator: stop"); }
	}
}
