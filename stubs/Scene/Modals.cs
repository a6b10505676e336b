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
			ModalManager manager = Make.Child<ModalManager>(root, "ModalManager");
			Make.Child<MenueController>(root, "MenueController");
			Make.Child<TutorialSceneManager>(root, "TutorialSceneManager");

			GameObject gotoEvent = Make.Hidden("GotoEventModal", Layer(root, "GotoEventModalLayer"));
			GotoEventModal gotoEventModal = gotoEvent.AddComponent<GotoEventModal>();
			gotoEventModal.eventPointLabelSet = Make.Label(gotoEvent, "EventPointLabel").gameObject;
			gotoEventModal.eventRestoreTimerLabelSet = Make.Label(gotoEvent, "EventRestoreTimerLabel").gameObject;
			gotoEventModal.submitButtons = new[] { Make.Button(gotoEvent, "GotoEventSubmitBtn").gameObject };
			gotoEventModal.cancelButtons = new[] { Make.Button(gotoEvent, "GotoEventCancelBtn").gameObject };

			GameObject charge = Make.Hidden("EventPointChargeModal", Layer(root, "EventPointChargeModalLayer"));
			EventPointChargeModal chargeModal = charge.AddComponent<EventPointChargeModal>();
			Make.Set(chargeModal, "eventRestoreTimerLabel", Make.Label(charge, "EventRestoreTimerLabel"));
			Make.Set(chargeModal, "priceText", Make.Label(charge, "PriceLabel"));
			Make.Button(charge, "EventPointPurchaseBtn", chargeModal.OnClickPurchaseSubmit);
			Make.Button(charge, "EventPointCancelBtn", chargeModal.OnClickCancel);

			GameObject cancel = Make.Hidden("EventCancelModal", Layer(root, "EventCancelModalLayer"));
			EventCancelModal cancelModal = cancel.AddComponent<EventCancelModal>();
			cancelModal.submitButtons = new[] { Make.Button(cancel, "NotCanceEventBtn").gameObject };
			cancelModal.cancelButtons = new[] { Make.Button(cancel, "CancelEventBtn").gameObject };

			GameObject eventLayer = Layer(root, "EventSceneModalLayer");
			GameObject useable = Make.Hidden("EvidenceUseableModal", eventLayer);
			EvidenceUseableModal useableModal = useable.AddComponent<EvidenceUseableModal>();
			useableModal.evidenceImageSet = Make.Child<UISprite>(useable, "EvidenceImage").gameObject;
			useableModal.evidenceLabelSet = Make.Label(useable, "EvidenceNameLabel").gameObject;
			useableModal.submitButtons = new[] { Make.Button(useable, "EvidenceUseBtn").gameObject };
			useableModal.cancelButtons = new[] { Make.Button(useable, "EvidenceCancelBtn").gameObject };
			GameObject unuseable = Make.Hidden("EvidenceUnuseableModal", eventLayer);
			EvidenceUnuseableModal unuseableModal = unuseable.AddComponent<EvidenceUnuseableModal>();
			unuseableModal.evidenceImageSet = Make.Child<UISprite>(unuseable, "EvidenceImage").gameObject;
			unuseableModal.submitButtons = new[] {
				Make.Button(unuseable, "GetEvidenceBtn").gameObject,
				Make.Button(unuseable, "GotoEventBtn").gameObject
			};

			GameObject purchase = Make.Hidden("GotoPurchaseModal", Layer(root, "GotoPurchaseModalLayer"));
			GotoPurchaseModal purchaseModal = purchase.AddComponent<GotoPurchaseModal>();
			purchaseModal.requiredValueText = Make.Label(purchase, "RequiredValueLabel").gameObject;
			purchaseModal.submitButtons = new[] { Make.Button(purchase, "SubmitBtn").gameObject };
			purchaseModal.cancelButtons = new[] { Make.Button(purchase, "CancelBtn").gameObject };

			GameObject continued = Make.Hidden("ContinueModal", Layer(root, "ContinueModalLayer"));
			ContinueModal continueModal = continued.AddComponent<ContinueModal>();
			continueModal.deadlyLabel = Make.Label(continued, "DeadlyLabel");
			continueModal.firstTimeLabel = Make.Label(continued, "FirstTimeLabel");
			continueModal.characterLabel = Make.Label(continued, "CharacterLabel");
			Make.Button(continued, "ContinueSubmitBtn", continueModal.OnClickSubmit);

			GameObject share = Make.Hidden("ShareModal", Layer(root, "ShareModalLayer"));
			ShareModal shareModal = share.AddComponent<ShareModal>();
			shareModal.screenShotTexSet = Make.Child<UITexture>(share, "ScreenShotTexture").gameObject;
			shareModal.submitButtons = new[] { Make.Button(share, "ShareBtn").gameObject };
			shareModal.cancelButtons = new[] { Make.Button(share, "ShareModalCloseBtn").gameObject };

			GameObject evolution = Make.Hidden("EvolutionModal", Layer(root, "EvolutionModalLayer"));
			EvolutionModal evolutionModal = evolution.AddComponent<EvolutionModal>();
			Make.Button(evolution, "EvolutionChoiceFirstBtn", evolutionModal.OnClickEvolutionChoiceFirst);
			Make.Button(evolution, "EvolutionChoiceLastBtn", evolutionModal.OnClickEvolutionChoiceLast);

			manager.modals = new List<GameObject> { gotoEvent, charge, cancel, useable, unuseable, purchase, continued, share, evolution };
		}

		/// <summary>The screen cover (no art) and the tutorial modal MenueController opens under "TutorialLayer".</summary>
		public static void RegisterPrefabs()
		{
			Host.Prefab("Prefabs/BGTexture/ScreenCover");

			GameObject tutorial = Host.Prefab("Prefabs/Modal/Tutorial");
			tutorial.AddComponent<BaseModal>();
			tutorial.AddComponent<UIButton>();
			Make.Child<UISprite>(tutorial, "TutorialSprite");
		}

		/// <summary>A modal layer holding its hidden "ScreenCover".</summary>
		static GameObject Layer(GameObject root, string name)
		{
			GameObject layer = Make.Node(name, root);
			Make.Hidden("ScreenCover", layer);
			return layer;
		}
	}
}
