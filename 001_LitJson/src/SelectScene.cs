/*
 * Fills the event select screen with the chosen event's image, file number, name and the two
 * survival rates. It passes the event data to the two evidence modals, which are found by name.
 * Submit plays a sound, opens the evidence modal and hands a tutorial start to ClearTutorial;
 * cancel opens the cancel modal.
 */
using UnityEngine;

public class SelectScene : MonoBehaviour 
{
	const TutorialMaster TUTORIAL_EVIDENCE = TutorialMaster.EVIDENCE;
	

	[SerializeField] private UI2DSprite selectSceneThumbnail;
	[SerializeField] private UILabel selectSceneFileNumberLabel;
	[SerializeField] private UILabel selectSceneEventNameLabel;
	[SerializeField] private UILabel survivalRateLabel;
	[SerializeField] private UILabel rareSurvivalRateLabel;

	void Awake () {

	}
	
	void Start () {
		SingletonMonoBehaviour<GameStateManager>.Instance.GameStateUpdate(GameStateManager.GameState.EventScene);
	}

	/// <summary>
	/// Called by EventSceneManager right after instantiation, before this object's Start runs.
	/// </summary>
	public void SelectSceneInitialize(EventList randomEventData)
	{
		// Selected story thumbnail
		selectSceneThumbnail.sprite2D = Resources.Load<Sprite>(string.Format("EventScene/Sub/{0}", randomEventData.spriteName));
		// File Number
		selectSceneFileNumberLabel.text = string.Format ("事件ファイル{0:D2}", randomEventData.eventFileNumber);
		
		// Event Name
		selectSceneEventNameLabel.text = randomEventData.eventName;
		
		//SurvivalRateText
		string normalSurvivalRateText = string.Format ("殉職回避率（ノーマル）:{0:P2}", PersonalData.GetDeadlyListFromKey (randomEventData.deadlyListKey).survivalRate);
		
		// The P2 format shows a fraction as a percent with two decimals, so 0.85 becomes 85.00%.
		survivalRateLabel.text = normalSurvivalRateText;
		
		string rareSurvivalRateText = string.Format ("殉職回避率（レア）:{0:P2}", PersonalData.GetDeadlyListFromKey (randomEventData.rareDeadlyListKey).survivalRate);
		
		rareSurvivalRateLabel.text = rareSurvivalRateText;

		// ModalManagerを使わない調査資料ボタンリスナの追加
		GameObject modalLayerEventScene = GameObject.Find ("EventSceneModalLayer").gameObject;
		modalLayerEventScene.transform.Find ("EvidenceUseableModal").GetComponent<EvidenceUseableModal> ().SetToEvidenceData (randomEventData);
		modalLayerEventScene.transform.Find ("EvidenceUnuseableModal").GetComponent<EvidenceUnuseableModal> ().SetToEvidenceData (randomEventData);
	}

	public void OnClickEventSubmit()
	{
		// SE追加
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_submit");

		// The modal opens first. The tutorial start is passed to ClearTutorial as a callback.
		SingletonMonoBehaviour<ModalManager>.Instance.OpenEvidenceUseModal();
		PersonalData.ClearTutorial (TUTORIAL_EVIDENCE, () => {
			SingletonMonoBehaviour <TutorialSceneManager>.Instance.StartTutorial (TUTORIAL_EVIDENCE, () => {
			});
		});
	}

	public void OnClickEventCancel()
	{
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_cancel");
		// Passes null as the second argument to OpenModal.
		SingletonMonoBehaviour<ModalManager>.Instance.OpenModal("EventCancelModal", null);
	}

}
