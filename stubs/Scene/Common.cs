// Stand-in for the engine's scene files: what every scene holds (the UI root with its camera, the kept managers).
using UnityEngine;

namespace Scene
{
	public static class Common
	{
		/// <summary>
		/// The scene's UI root (UIRoot, UIPanel, the UICamera taps go through), its per-scene managers,
		/// and the managers kept across scenes: each scene brings them, a copy met again is dropped.
		/// </summary>
		public static GameObject Root(string name)
		{
			GameObject root = Build.Node(name);
			root.AddComponent<UIRoot>();
			root.AddComponent<UIPanel>();
			Build.Child<UICamera>(root, "Camera");
			Build.Child<TouchScreenController>(root, "TouchScreenController");
			Build.Child<GameStateManager>(root, "GameStateManager");
			Build.Child<AudioManager>(root, "AudioManager");
			Build.Child<LoadLevelManager>(root, "LoadLevelManager");
			GameObject analytics = Build.Node("GAManager", root);
			Build.Set(analytics.AddComponent<GAManager>(), "googleAnalytics", analytics.AddComponent<CGoogleAnalytics>());

			Build.Child<Fader>(null, "Fader");
			Build.Child<NetworkManager>(null, "NetworkManager");
			Build.Child<PurchaseManager>(null, "PurchaseManager");
			GameObject push = Build.Node("FelloPushManager");
			push.AddComponent<FelloPush>();
			push.AddComponent<FelloPushManager>();
			GameObject ads = Build.Node("AdsManager");
			ads.AddComponent<AdfurikunUtility>();
			ads.AddComponent<AdsManager>();
			return root;
		}
	}
}
