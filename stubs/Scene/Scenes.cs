// Stand-in for the engine's scene and prefab files: registers the scenes the game loads and the prefabs it asks for.
using UnityEngine;

namespace Scene
{
	public static class Scenes
	{
		public const string Title = "Title";
		public const string MainGameView = "MainGameView";
		public const string Growth = "Growth";

		/// <summary>Registers the scenes, the prefabs and the billing plugin; after it, LoadLevel(Title) starts the game.</summary>
		public static void Register()
		{
			AndroidJavaClass.Register(IABPlugin.ClassName, IABPlugin.Instance);
			Host.RegisterScene(Title, TitleScene.Build);
			Host.RegisterScene(MainGameView, () => {
				GameObject root = Common.Root(MainGameView);
				MainView.Build(root);
				Modals.Build(root);
				Menus.Build(root);
				Events.Build(root);
			});
			Host.RegisterScene(Growth, GrowthScene.Build);
			MainView.RegisterPrefabs();
			Modals.RegisterPrefabs();
			Menus.RegisterPrefabs();
			Events.RegisterPrefabs();
		}
	}
}
