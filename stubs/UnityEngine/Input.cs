// Stand-in for the Unity engine: Input, whose acceleration the host sets (Play's "accel X Y Z").
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 acceleration { get; set; }
	}
}
