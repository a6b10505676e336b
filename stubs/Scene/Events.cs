// Stand-in for the engine's scene and prefab files: the event and game-over parts of the main game view, and their prefabs.
using UnityEngine;

namespace Scene
{
	public static class Events
	{
		/// <summary>EventSceneManager and GameOverManager with the layers their screens are added under.</summary>
		public static void Build(GameObject root)
		{
			EventSceneManager events = Scene.Build.Child<EventSceneManager>(root, "EventSceneManager");
			events.selectSceneParent = Scene.Build.Node("EventSelectSceneLayer", events.gameObject);
			events.storySceneParent = Scene.Build.Node("EventStorySceneLayer", events.gameObject);
			events.successSceneParent = Scene.Build.Node("EventSuccessSceneLayer", events.gameObject);

			GameOverManager gameOver = Scene.Build.Child<GameOverManager>(root, "GameOverManager");
			gameOver.GameOverAnimationSceneLayer = Scene.Build.Node("GameOverAnimationSceneLayer", gameOver.gameObject);
			gameOver.ContinueSceneLayer = Scene.Build.Node("ContinueSceneLayer", gameOver.gameObject);
		}

		public static void RegisterPrefabs()
		{
			SelectScenePrefab();
			StoryScenePrefab();
			SuccessScenePrefab();
			GameOverAnimationScenePrefab();
			ContinueScenePrefab();
		}

		static void SelectScenePrefab()
		{
			GameObject prefab = Host.Prefab("Prefabs/Scene/EventScene/EventSelectScene");
			SelectScene scene = prefab.AddComponent<SelectScene>();
			Scene.Build.Set(scene, "selectSceneThumbnail", Scene.Build.Child<UI2DSprite>(prefab, "Thumbnail"));
			Scene.Build.Set(scene, "selectSceneFileNumberLabel", Scene.Build.Label(prefab, "FileNumberLabel"));
			Scene.Build.Set(scene, "selectSceneEventNameLabel", Scene.Build.Label(prefab, "EventNameLabel"));
			Scene.Build.Set(scene, "survivalRateLabel", Scene.Build.Label(prefab, "SurvivalRateLabel"));
			Scene.Build.Set(scene, "rareSurvivalRateLabel", Scene.Build.Label(prefab, "RareSurvivalRateLabel"));
			Scene.Build.Button(prefab, "EventSubmitBtn", scene.OnClickEventSubmit);
			Scene.Build.Button(prefab, "EventCancelBtn", scene.OnClickEventCancel);
		}

		static void StoryScenePrefab()
		{
			GameObject prefab = Host.Prefab("Prefabs/Scene/EventScene/EventStoryScene");
			EventStoryScene scene = prefab.AddComponent<EventStoryScene>();
			Scene.Build.Set(scene, "mainSceneEventNameLabel", Scene.Build.Label(prefab, "EventSummaryLabel"));
			Scene.Build.Set(scene, "mainSceneFileNumberLabel", Scene.Build.Label(prefab, "FileNumberLabel"));
			Scene.Build.Set(scene, "mainImage", Scene.Build.Child<UI2DSprite>(prefab, "MainImage"));
			UILabel message = Scene.Build.Label(prefab, "MessageLabel");
			Scene.Build.Set(scene, "messageWindowLabel", message);
			Scene.Build.Set(scene, "typeWriterEffect", message.gameObject.AddComponent<TypewriterEffect>());
			scene.arrowObj = Scene.Build.Node("Arrow", prefab);
			Scene.Build.Trigger(prefab, "StoryTapArea", scene.TapStoryWindow);
		}

		static void SuccessScenePrefab()
		{
			GameObject prefab = Host.Prefab("Prefabs/Scene/EventScene/EventSuccessScene");
			EventSuccessScene scene = prefab.AddComponent<EventSuccessScene>();
			Scene.Build.Set(scene, "characterSprite", Scene.Build.Child<UI2DSprite>(prefab, "CharacterSprite"));
			Animator animator = prefab.AddComponent<Animator>();
			animator.AddTimedState("OnCompleteAnimation", 2f);
			Scene.Build.Set(scene, "eventSuccessAnimation", animator);
			Scene.Build.Trigger(prefab, "SuccessTapArea", scene.TapWindow);
		}

		static void GameOverAnimationScenePrefab()
		{
			GameObject prefab = Host.Prefab("Prefabs/Scene/GameOverAnimationScene");
			GameOverAnimationScene scene = prefab.AddComponent<GameOverAnimationScene>();
			// TapEventInitialize wires the tap area itself.
			scene.tapAreaSet = Scene.Build.Child<UIEventTrigger>(prefab, "GameOverTapArea").gameObject;
			scene.gameOverLogoSet = Scene.Build.Child<UI2DSprite>(prefab, "GameOverLogo").gameObject;
			// GameOverAnimation starts them with PlayForward.
			scene.gameOverLogoSet.AddComponent<TweenPosition>().enabled = false;
			scene.gameOverLogoSet.AddComponent<TweenAlpha>().enabled = false;
			scene.gameOverLogoSet.AddComponent<TweenScale>().enabled = false;
			scene.textLabelSet = Scene.Build.Label(prefab, "GameOverTextLabel").gameObject;
			scene.textLabelSet.AddComponent<TypewriterEffect>();
		}

		static void ContinueScenePrefab()
		{
			GameObject prefab = Host.Prefab("Prefabs/Scene/ContinueScene");
			ContinueScene scene = prefab.AddComponent<ContinueScene>();
			scene.summaryLabelSet = Scene.Build.Label(prefab, "SummaryLabel").gameObject;
			scene.imageSet = Scene.Build.Child<UITexture>(prefab, "DeadImage").gameObject;
			scene.descriptionLabelSet = Scene.Build.Label(prefab, "DescriptionLabel").gameObject;
			scene.maxArrestValueSet = Scene.Build.Label(prefab, "MaxArrestValueLabel").gameObject;
			Scene.Build.Button(prefab, "ContinueShareBtn", scene.OnClickShare);
			Scene.Build.Button(prefab, "NewGameBtn", scene.OnClickNewGame);
		}
	}
}
