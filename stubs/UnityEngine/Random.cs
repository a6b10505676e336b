// Stand-in for the Unity engine: Random (the int Range excludes max, the float Range includes it).
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random s_Random = new System.Random();

		public static int Range(int min, int max) { return s_Random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
	}
}
