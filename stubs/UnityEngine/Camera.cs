// Stand-in for the Unity engine: Camera, orthographic, looking down -z with no rotation (Camera.main: the camera tagged "MainCamera").
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float orthographicSize;   // half the view height in world units

		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }

		// Viewport (0,0) is the bottom-left and (1,1) the top-right of the view around the camera's position; z is the distance.
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(
				p.x + (position.x * 2f - 1f) * orthographicSize * ((float)Screen.width / Screen.height),
				p.y + (position.y * 2f - 1f) * orthographicSize,
				p.z + position.z);
		}
	}
}
