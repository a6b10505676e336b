// Stand-in for the Unity engine: Rigidbody and Rigidbody2D, whose velocity moves their object each fixed step (no forces, no collisions).
namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}
}
