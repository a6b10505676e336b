// Stand-in for the engine's scene files: what every scene holds (the UI root with its camera, the per-scene managers).
using UnityEngine;

namespace Scene
{
	public static class Common
	{
		/// <summary>The scene's UI root (UIRoot, the UICamera taps go through) and its per-scene managers.</summary>
		public static GameObject Root(string name)
		{
			GameObject root = Make.Node(name);
			root.AddComponent<UIRoot>();
			Make.Child<UICamera>(root, "Camera");
			Make.Child<TouchScreenController>(root, "TouchScreenController");
			Make.Child<GameStateManager>(root, "GameStateManager");
			Make.Child<AudioManager>(root, "AudioManager");
			Make.Child<LoadLevelManager>(root, "LoadLevelManager");
			return root;
		}
	}
}
