// Stand-in for the engine's scene and prefab files: the main game view's own pieces (HUD, buttons, managers, fever, window, mask), built in code.
using UnityEngine;

namespace Scene
{
	public static class MainView
	{
		public static void Build(GameObject root)
		{
			// The camera the characters stay inside: it sees the 640 x 960 layout (the UI root has scale 1).
			GameObject mainCamera = Make.Node("Main Camera");
			mainCamera.tag = "MainCamera";
			mainCamera.AddComponent<Camera>().orthographicSize = 480f;

			// HUD: the arrest count and the exp gauge ExpGaugeController draws through MainGameSceneGUI.
			MainGameSceneGUI gui = Make.Child<MainGameSceneGUI>(root, "MainGameSceneGUI");
			Make.Set(gui, "expGauge", Make.Child<UISprite>(gui.gameObject, "ExpGauge"));
			Make.Set(gui, "arrestCountLabel", Make.Label(gui.gameObject, "ArrestCountLabel"));

			GameObject analytics = Make.Node("GAManager", root);
			Make.Set(analytics.AddComponent<GAManager>(), "googleAnalytics", analytics.AddComponent<CGoogleAnalytics>());

			GameObject game = Make.Node("GameManager", root);
			Make.Set(game.AddComponent<GameManager>(), "expGaugeController", game.AddComponent<ExpGaugeController>());
			Make.Child<MainGameViewManager>(root, "MainGameViewManager");
			Make.Child<TimeManager>(root, "TimeManager");
			Make.Child<GameOverSuddenManager>(root, "GameOverSuddenManager");
			Make.Child<ShakingHandler>(root, "ShakingHandler");
			ScreenShot screenShot = Make.Child<ScreenShot>(root, "ScreenShot");

			FeverSceneManager fever = Make.Child<FeverSceneManager>(root, "FeverSceneManager");
			fever.policeWomanLayer = Make.Node("PoliceWomanLayer", fever.gameObject);
			fever.feverSceneLayer = Make.Node("FeverSceneLayer", fever.gameObject);

			GameObject player = Make.Node("PlayerCharacter", root);
			player.AddComponent<Rigidbody2D>();
			PlayerCharacter character = player.AddComponent<PlayerCharacter>();
			character.speed = 100f;
			character.moveRangeControlCameraSet = mainCamera;

			// The secret area: a tap on its Container tries the secret-area death.
			GameObject secretArea = Make.Node("SecretArea", root);
			secretArea.AddComponent<DeadByTapEventHandler>();
			Make.Child<UIEventTrigger>(secretArea, "Container");

			// The investigation window WindowManager opens once no modal is open; its close button shrinks it away.
			Window window = Make.Hidden("InvestigationEventWindow", root).AddComponent<Window>();
			Make.Hidden("BlackScreen", window.gameObject);
			GameObject windowBody = Make.Hidden("Window", window.gameObject);
			Make.Button(windowBody, "CloseWindowBtn", window.CloseWindow);
			WindowManager windowManager = Make.Child<WindowManager>(root, "WindowManager");
			windowManager.InvestigationEventWindow = window.gameObject;

			MaskManager mask = Make.Child<MaskManager>(root, "MaskManager");
			mask.mask = Make.Node("Mask", mask.gameObject);
			Make.Label(Make.Node("Container", mask.mask), "Label");

			// The main buttons; the screens they open belong to the other parts of the scene.
			GameObject buttons = Make.Node("MainButtons", root);
			Make.Button(buttons, "PowerUpBtn", () => GameObject.Find("PowerUpMenue").GetComponent<PowerUpSceneManager>().PowerUpMenue());
			Make.Button(buttons, "EventBtn", () => SingletonMonoBehaviour<ModalManager>.Instance.OpenEventModal());
			Make.Button(buttons, "ConfigBtn", () => GameObject.Find("ConfigScene").GetComponent<ConfigSceneManager>().OpenConfigMenue());
			Make.Button(buttons, "PurchaseBtn", () => GameObject.Find("PurchaseScene").GetComponent<PurchaseSceneManager>().OpenPurchaseMenue());
			Make.Button(buttons, "ScreenShotBtn", () => screenShot.TakeScreenShot(ScreenShotState.ScreenShotType.MainGameView));
			Make.Button(buttons, "WindowBtn", windowManager.EventStart);
		}

		public static void RegisterPrefabs()
		{
			// The police woman walks across on TweenPosition (kept enabled); a tap (OnPress) starts the fever.
			GameObject policeWoman = Host.Prefab("Prefabs/Character/PoliceWoman");
			policeWoman.AddComponent<Rigidbody>();
			policeWoman.AddComponent<TweenPosition>();
			policeWoman.AddComponent<PoliceWomanAnimation>().moveSpeed = 100f;

			// The fever screen: "Complete" is reached a second after the bool "Fever" turns false; the mirror ball is tappable.
			GameObject feverScene = Host.Prefab("Prefabs/Scene/FeverScene");
			feverScene.AddComponent<Animator>().AddBoolState("Fever", false, "Complete", 1f);
			FeverScene scene = feverScene.AddComponent<FeverScene>();
			Make.Set(scene, "backgroundEffect", Make.Child<UITexture>(feverScene, "BackgroundEffect"));
			Make.Button(feverScene, "MirrorBall", scene.OnClickMirrorBall);
		}
	}
}
