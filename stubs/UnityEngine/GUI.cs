// Stand-in for the Unity engine: GUI for OnGUI; nothing is drawn headless.
namespace UnityEngine
{
	public static class GUI
	{
		public static Color color;

		public static void DrawTexture(Rect position, Texture image) { }
	}
}
