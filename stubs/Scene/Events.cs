// Stand-in for the engine's scene and prefab files: the event and game-over parts of the main game view, and their prefabs.
using UnityEngine;

namespace Scene
{
	public static class Events
	{
		/// <summary>EventSceneManager and GameOverManager with the layers their screens are added under.</summary>
		public static void Build(GameObject root)
		{
			EventSceneManager events = Make.Child<EventSceneManager>(root, "EventSceneManager");
			events.selectSceneParent = Make.Node("EventSelectSceneLayer", events.gameObject);
			events.storySceneParent = Make.Node("EventStorySceneLayer", events.gameObject);
			events.successSceneParent = Make.Node("EventSuccessSceneLayer", events.gameObject);

			GameOverManager gameOver = Make.Child<GameOverManager>(root, "GameOverManager");
			gameOver.GameOverAnimationSceneLayer = Make.Node("GameOverAnimationSceneLayer", gameOver.gameObject);
			gameOver.ContinueSceneLayer = Make.Node("ContinueSceneLayer", gameOver.gameObject);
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
			Make.Set(scene, "selectSceneThumbnail", Make.Child<UI2DSprite>(prefab, "Thumbnail"));
			Make.Set(scene, "selectSceneFileNumberLabel", Make.Label(prefab, "FileNumberLabel"));
			Make.Set(scene, "selectSceneEventNameLabel", Make.Label(prefab, "EventNameLabel"));
			Make.Set(scene, "survivalRateLabel", Make.Label(prefab, "SurvivalRateLabel"));
			Make.Set(scene, "rareSurvivalRateLabel", Make.Label(prefab, "RareSurvivalRateLabel"));
			Make.Button(prefab, "EventSubmitBtn", scene.OnClickEventSubmit);
			Make.Button(prefab, "EventCancelBtn", scene.OnClickEventCancel);
		}

		static void StoryScenePrefab()
		{
			GameObject prefab = Host.Prefab("Prefabs/Scene/EventScene/EventStoryScene");
			EventStoryScene scene = prefab.AddComponent<EventStoryScene>();
			Make.Set(scene, "mainSceneEventNameLabel", Make.Label(prefab, "EventSummaryLabel"));
			Make.Set(scene, "mainSceneFileNumberLabel", Make.Label(prefab, "FileNumberLabel"));
			Make.Set(scene, "mainImage", Make.Child<UI2DSprite>(prefab, "MainImage"));
			UILabel message = Make.Label(prefab, "MessageLabel");
			Make.Set(scene, "messageWindowLabel", message);
			Make.Set(scene, "typeWriterEffect", message.gameObject.AddComponent<TypewriterEffect>());
			scene.arrowObj = Make.Node("Arrow", prefab);
			Make.Trigger(prefab, "StoryTapArea", scene.TapStoryWindow);
		}

		static void SuccessScenePrefab()
		{
			GameObject prefab = Host.Prefab("Prefabs/Scene/EventScene/EventSuccessScene");
			EventSuccessScene scene = prefab.AddComponent<EventSuccessScene>();
			Make.Set(scene, "characterSprite", Make.Child<UI2DSprite>(prefab, "CharacterSprite"));
			Animator animator = prefab.AddComponent<Animator>();
			animator.AddTimedState("OnCompleteAnimation", 2f);
			Make.Set(scene, "eventSuccessAnimation", animator);
			Make.Trigger(prefab, "SuccessTapArea", scene.TapWindow);
		}

		static void GameOverAnimationScenePrefab()
		{
			GameObject prefab = Host.Prefab("Prefabs/Scene/GameOverAnimationScene");
			GameOverAnimationScene scene = prefab.AddComponent<GameOverAnimationScene>();
			// TapEventInitialize wires the tap area itself.
			scene.tapAreaSet = Make.Child<UIEventTrigger>(prefab, "GameOverTapArea").gameObject;
			scene.gameOverLogoSet = Make.Child<UI2DSprite>(prefab, "GameOverLogo").gameObject;
			// GameOverAnimation starts them with PlayForward.
			scene.gameOverLogoSet.AddComponent<TweenPosition>().enabled = false;
			scene.gameOverLogoSet.AddComponent<TweenAlpha>().enabled = false;
			scene.gameOverLogoSet.AddComponent<TweenScale>().enabled = false;
			scene.textLabelSet = Make.Label(prefab, "GameOverTextLabel").gameObject;
			scene.textLabelSet.AddComponent<TypewriterEffect>();
		}

		static void ContinueScenePrefab()
		{
			GameObject prefab = Host.Prefab("Prefabs/Scene/ContinueScene");
			ContinueScene scene = prefab.AddComponent<ContinueScene>();
			scene.summaryLabelSet = Make.Label(prefab, "SummaryLabel").gameObject;
			scene.imageSet = Make.Child<UITexture>(prefab, "DeadImage").gameObject;
			scene.descriptionLabelSet = Make.Label(prefab, "DescriptionLabel").gameObject;
			scene.maxArrestValueSet = Make.Label(prefab, "MaxArrestValueLabel").gameObject;
			Make.Button(prefab, "ContinueShareBtn", scene.OnClickShare);
			Make.Button(prefab, "NewGameBtn", scene.OnClickNewGame);
		}
	}
}
