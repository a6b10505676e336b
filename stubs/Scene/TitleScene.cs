// Stand-in for the engine's scene files: the Title scene, built in code.
using System.Collections.Generic;
using UnityEngine;

namespace Scene
{
	public static class TitleScene
	{
		// The opening captions, typed one after another (none longer than the one before, so each is typed by its turn).
		static readonly string[] Captions = {
			"ある街に、一人の新米刑事がいた。",
			"事件を追い、犯人を検挙する。",
			"それが刑事の仕事だ。",
		};

		public static void Build()
		{
			GameObject root = Common.Root(Scenes.Title);
			// The managers kept across scenes (DontDestroyOnLoad): the game's first scene brings them.
			Make.Child<Fader>(null, "Fader");
			Make.Child<NetworkManager>(null, "NetworkManager");
			Make.Child<PurchaseManager>(null, "PurchaseManager");
			Make.Child<FelloPush>(null, "FelloPushManager").gameObject.AddComponent<FelloPushManager>();
			Make.Child<AdfurikunUtility>(null, "AdsManager").gameObject.AddComponent<AdsManager>();

			TitleSceneController controller = Make.Child<TitleSceneController>(root, "TitleSceneController");

			// ReplayScene shows its disabled labels in turn; their typewriters type them
			GameObject replay = Make.Node("ReplayScene", root);
			ReplayScene replayScene = replay.AddComponent<ReplayScene>();
			replayScene.labels = new List<UILabel>();
			foreach (string caption in Captions) {
				UILabel label = Make.Label(replay, "Caption", caption);
				label.enabled = false;
				label.gameObject.AddComponent<TypewriterEffect>();
				replayScene.labels.Add(label);
			}
			Make.Trigger(replay, "ReplayWindow", replayScene.TapWindow);

			// ScrollScene moves the three images up with the tween it starts itself
			GameObject scroll = Make.Hidden("ScrollScene", root);
			ScrollScene scrollScene = scroll.AddComponent<ScrollScene>();
			scrollScene.scrollImageSet = Make.Node("ScrollImageSet", scroll);
			scrollScene.scrollImageSet.AddComponent<TweenPosition>().enabled = false;
			scrollScene.scrollImage_01 = ScrollImage(scrollScene.scrollImageSet, "ScrollImage_01");
			scrollScene.scrollImage_02 = ScrollImage(scrollScene.scrollImageSet, "ScrollImage_02");
			scrollScene.scrollImage_03 = ScrollImage(scrollScene.scrollImageSet, "ScrollImage_03");
			Make.Trigger(scroll, "ScrollWindow", scrollScene.OnClickWindow);

			GameObject titleView = Make.Hidden("TitleView", root);
			Make.Button(titleView, "TitleStartBtn", () => SingletonMonoBehaviour<LoadLevelManager>.Instance.LoadMainGameView());

			controller.replayScene = replay;
			controller.scrollScene = scroll;
			controller.titleView = titleView;
		}

		// A screen-high image; ScrollScene sums the three heights for its scroll.
		static UITexture ScrollImage(GameObject parent, string name)
		{
			UITexture image = Make.Child<UITexture>(parent, name);
			image.height = 960;
			return image;
		}
	}
}
