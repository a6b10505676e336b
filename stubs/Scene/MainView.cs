// Stand-in for the engine's scene and prefab files: the main game view's own pieces (HUD, buttons, managers, fever, window, mask), built in code.
using UnityEngine;

namespace Scene
{
	public static class MainView
	{
		public static void Build(GameObject root)
		{
			// The camera the characters stay inside: it sees the 640 x 960 layout (the UI root has scale 1).
			GameObject mainCamera = Scene.Build.Node("Main Camera");
			mainCamera.tag = "MainCamera";
			mainCamera.AddComponent<Camera>().orthographicSize = 480f;

			// HUD: the arrest count and the exp gauge ExpGaugeController draws through MainGameSceneGUI.
			MainGameSceneGUI gui = Scene.Build.Child<MainGameSceneGUI>(root, "MainGameSceneGUI");
			Scene.Build.Set(gui, "expGauge", Scene.Build.Child<UISprite>(gui.gameObject, "ExpGauge"));
			Scene.Build.Set(gui, "arrestCountLabel", Scene.Build.Label(gui.gameObject, "ArrestCountLabel"));

			GameObject game = Scene.Build.Node("GameManager", root);
			Scene.Build.Set(game.AddComponent<GameManager>(), "expGaugeController", game.AddComponent<ExpGaugeController>());
			Scene.Build.Child<MainGameViewManager>(root, "MainGameViewManager");
			Scene.Build.Child<TimeManager>(root, "TimeManager");
			Scene.Build.Child<GameOverSuddenManager>(root, "GameOverSuddenManager");
			Scene.Build.Child<ShakingHandler>(root, "ShakingHandler");
			ScreenShot screenShot = Scene.Build.Child<ScreenShot>(root, "ScreenShot");

			FeverSceneManager fever = Scene.Build.Child<FeverSceneManager>(root, "FeverSceneManager");
			fever.policeWomanLayer = Scene.Build.Node("PoliceWomanLayer", fever.gameObject);
			fever.feverSceneLayer = Scene.Build.Node("FeverSceneLayer", fever.gameObject);

			GameObject player = Scene.Build.Node("PlayerCharacter", root);
			player.AddComponent<Rigidbody2D>();
			PlayerCharacter character = player.AddComponent<PlayerCharacter>();
			character.speed = 100f;
			character.moveRangeControlCameraSet = mainCamera;

			// The secret area: a tap on its Container tries the secret-area death.
			GameObject secretArea = Scene.Build.Node("SecretArea", root);
			secretArea.AddComponent<DeadByTapEventHandler>();
			Scene.Build.Child<UIEventTrigger>(secretArea, "Container");

			// The investigation window WindowManager opens once no modal is open; its close button shrinks it away.
			Window window = Scene.Build.Hidden("InvestigationEventWindow", root).AddComponent<Window>();
			Scene.Build.Hidden("BlackScreen", window.gameObject);
			GameObject windowBody = Scene.Build.Hidden("Window", window.gameObject);
			Scene.Build.Button(windowBody, "CloseWindowBtn", window.CloseWindow);
			WindowManager windowManager = Scene.Build.Child<WindowManager>(root, "WindowManager");
			windowManager.InvestigationEventWindow = window.gameObject;

			MaskManager mask = Scene.Build.Child<MaskManager>(root, "MaskManager");
			mask.mask = Scene.Build.Node("Mask", mask.gameObject);
			Scene.Build.Label(Scene.Build.Node("Container", mask.mask), "Label");

			// The main buttons; the screens they open belong to the other parts of the scene.
			GameObject buttons = Scene.Build.Node("MainButtons", root);
			Scene.Build.Button(buttons, "PowerUpBtn", () => GameObject.Find("PowerUpMenue").GetComponent<PowerUpSceneManager>().PowerUpMenue());
			Scene.Build.Button(buttons, "EventBtn", () => SingletonMonoBehaviour<ModalManager>.Instance.OpenEventModal());
			Scene.Build.Button(buttons, "ConfigBtn", () => GameObject.Find("ConfigScene").GetComponent<ConfigSceneManager>().OpenConfigMenue());
			Scene.Build.Button(buttons, "PurchaseBtn", () => GameObject.Find("PurchaseScene").GetComponent<PurchaseSceneManager>().OpenPurchaseMenue());
			Scene.Build.Button(buttons, "ScreenShotBtn", () => screenShot.TakeScreenShot(ScreenShotState.ScreenShotType.MainGameView));
			Scene.Build.Button(buttons, "WindowBtn", windowManager.EventStart);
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
			Scene.Build.Set(scene, "backgroundEffect", Scene.Build.Child<UITexture>(feverScene, "BackgroundEffect"));
			Scene.Build.Button(feverScene, "MirrorBall", scene.OnClickMirrorBall);
		}
	}
}
