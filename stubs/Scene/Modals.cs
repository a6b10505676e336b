// Stand-in for the engine's scene and prefab files: the main game view's modals, MenueController, TutorialSceneManager and their prefabs.
using System.Collections.Generic;
using UnityEngine;

namespace Scene
{
	public static class Modals
	{
		/// <summary>ModalManager with every modal it opens by name (hidden, each beside a hidden "ScreenCover"), MenueController, TutorialSceneManager.</summary>
		public static void Build(GameObject root)
		{
			ModalManager manager = Scene.Build.Child<ModalManager>(root, "ModalManager");
			Scene.Build.Child<MenueController>(root, "MenueController");
			Scene.Build.Child<TutorialSceneManager>(root, "TutorialSceneManager");

			GameObject gotoEvent = Scene.Build.Hidden("GotoEventModal", Layer(root, "GotoEventModalLayer"));
			GotoEventModal gotoEventModal = gotoEvent.AddComponent<GotoEventModal>();
			gotoEventModal.eventPointLabelSet = Scene.Build.Label(gotoEvent, "EventPointLabel").gameObject;
			gotoEventModal.eventRestoreTimerLabelSet = Scene.Build.Label(gotoEvent, "EventRestoreTimerLabel").gameObject;
			gotoEventModal.submitButtons = new[] { Scene.Build.Button(gotoEvent, "GotoEventSubmitBtn").gameObject };
			gotoEventModal.cancelButtons = new[] { Scene.Build.Button(gotoEvent, "GotoEventCancelBtn").gameObject };

			GameObject charge = Scene.Build.Hidden("EventPointChargeModal", Layer(root, "EventPointChargeModalLayer"));
			EventPointChargeModal chargeModal = charge.AddComponent<EventPointChargeModal>();
			Scene.Build.Set(chargeModal, "eventRestoreTimerLabel", Scene.Build.Label(charge, "EventRestoreTimerLabel"));
			Scene.Build.Set(chargeModal, "priceText", Scene.Build.Label(charge, "PriceLabel"));
			Scene.Build.Button(charge, "EventPointPurchaseBtn", chargeModal.OnClickPurchaseSubmit);
			Scene.Build.Button(charge, "EventPointCancelBtn", chargeModal.OnClickCancel);

			GameObject cancel = Scene.Build.Hidden("EventCancelModal", Layer(root, "EventCancelModalLayer"));
			EventCancelModal cancelModal = cancel.AddComponent<EventCancelModal>();
			cancelModal.submitButtons = new[] { Scene.Build.Button(cancel, "NotCanceEventBtn").gameObject };
			cancelModal.cancelButtons = new[] { Scene.Build.Button(cancel, "CancelEventBtn").gameObject };

			GameObject eventLayer = Layer(root, "EventSceneModalLayer");
			GameObject useable = Scene.Build.Hidden("EvidenceUseableModal", eventLayer);
			EvidenceUseableModal useableModal = useable.AddComponent<EvidenceUseableModal>();
			useableModal.evidenceImageSet = Scene.Build.Child<UISprite>(useable, "EvidenceImage").gameObject;
			useableModal.evidenceLabelSet = Scene.Build.Label(useable, "EvidenceNameLabel").gameObject;
			useableModal.submitButtons = new[] { Scene.Build.Button(useable, "EvidenceUseBtn").gameObject };
			useableModal.cancelButtons = new[] { Scene.Build.Button(useable, "EvidenceCancelBtn").gameObject };
			GameObject unuseable = Scene.Build.Hidden("EvidenceUnuseableModal", eventLayer);
			EvidenceUnuseableModal unuseableModal = unuseable.AddComponent<EvidenceUnuseableModal>();
			unuseableModal.evidenceImageSet = Scene.Build.Child<UISprite>(unuseable, "EvidenceImage").gameObject;
			unuseableModal.submitButtons = new[] {
				Scene.Build.Button(unuseable, "GetEvidenceBtn").gameObject,
				Scene.Build.Button(unuseable, "GotoEventBtn").gameObject
			};

			GameObject purchase = Scene.Build.Hidden("GotoPurchaseModal", Layer(root, "GotoPurchaseModalLayer"));
			GotoPurchaseModal purchaseModal = purchase.AddComponent<GotoPurchaseModal>();
			purchaseModal.requiredValueText = Scene.Build.Label(purchase, "RequiredValueLabel").gameObject;
			purchaseModal.submitButtons = new[] { Scene.Build.Button(purchase, "SubmitBtn").gameObject };
			purchaseModal.cancelButtons = new[] { Scene.Build.Button(purchase, "CancelBtn").gameObject };

			GameObject continued = Scene.Build.Hidden("ContinueModal", Layer(root, "ContinueModalLayer"));
			ContinueModal continueModal = continued.AddComponent<ContinueModal>();
			continueModal.deadlyLabel = Scene.Build.Label(continued, "DeadlyLabel");
			continueModal.firstTimeLabel = Scene.Build.Label(continued, "FirstTimeLabel");
			continueModal.characterLabel = Scene.Build.Label(continued, "CharacterLabel");
			Scene.Build.Button(continued, "ContinueSubmitBtn", continueModal.OnClickSubmit);

			GameObject share = Scene.Build.Hidden("ShareModal", Layer(root, "ShareModalLayer"));
			ShareModal shareModal = share.AddComponent<ShareModal>();
			shareModal.screenShotTexSet = Scene.Build.Child<UITexture>(share, "ScreenShotTexture").gameObject;
			shareModal.submitButtons = new[] { Scene.Build.Button(share, "ShareBtn").gameObject };
			shareModal.cancelButtons = new[] { Scene.Build.Button(share, "ShareModalCloseBtn").gameObject };

			GameObject evolution = Scene.Build.Hidden("EvolutionModal", Layer(root, "EvolutionModalLayer"));
			EvolutionModal evolutionModal = evolution.AddComponent<EvolutionModal>();
			Scene.Build.Button(evolution, "EvolutionChoiceFirstBtn", evolutionModal.OnClickEvolutionChoiceFirst);
			Scene.Build.Button(evolution, "EvolutionChoiceLastBtn", evolutionModal.OnClickEvolutionChoiceLast);

			manager.modals = new List<GameObject> { gotoEvent, charge, cancel, useable, unuseable, purchase, continued, share, evolution };
		}

		/// <summary>The screen cover (no art) and the tutorial modal MenueController opens under "TutorialLayer".</summary>
		public static void RegisterPrefabs()
		{
			Host.Prefab("Prefabs/BGTexture/ScreenCover");

			GameObject tutorial = Host.Prefab("Prefabs/Modal/Tutorial");
			tutorial.AddComponent<BaseModal>();
			tutorial.AddComponent<UIButton>();
			Scene.Build.Child<UISprite>(tutorial, "TutorialSprite");
		}

		/// <summary>A modal layer holding its hidden "ScreenCover".</summary>
		static GameObject Layer(GameObject root, string name)
		{
			GameObject layer = Scene.Build.Node(name, root);
			Scene.Build.Hidden("ScreenCover", layer);
			return layer;
		}
	}
}
