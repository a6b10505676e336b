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
			GameObject root = Make.Node(name);
			root.AddComponent<UIRoot>();
			root.AddComponent<UIPanel>();
			Make.Child<UICamera>(root, "Camera");
			Make.Child<TouchScreenController>(root, "TouchScreenController");
			Make.Child<GameStateManager>(root, "GameStateManager");
			Make.Child<AudioManager>(root, "AudioManager");
			Make.Child<LoadLevelManager>(root, "LoadLevelManager");
			GameObject analytics = Make.Node("GAManager", root);
			Make.Set(analytics.AddComponent<GAManager>(), "googleAnalytics", analytics.AddComponent<CGoogleAnalytics>());

			Make.Child<Fader>(null, "Fader");
			Make.Child<NetworkManager>(null, "NetworkManager");
			Make.Child<PurchaseManager>(null, "PurchaseManager");
			GameObject push = Make.Node("FelloPushManager");
			push.AddComponent<FelloPush>();
			push.AddComponent<FelloPushManager>();
			GameObject ads = Make.Node("AdsManager");
			ads.AddComponent<AdfurikunUtility>();
			ads.AddComponent<AdsManager>();
			return root;
		}
	}
}
