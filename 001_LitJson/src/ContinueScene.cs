/*
 * Shows the continue screen after a line-of-duty death. The summary, description and image come
 * from the deadlyList that GameOverManager stored during GameOver, and the best arrest count comes
 * from PersonalData. Start also marks the game state as Continue and, through ClearTutorial,
 * starts the new-game tutorial from this screen.
 */
using UnityEngine;
using RenreVik;

public class ContinueScene : MonoBehaviour {

	private const TutorialMaster TUTORIAL_NEW_GAME = TutorialMaster.NEW_GAME;

	public GameObject summaryLabelSet;
	private UILabel summaryLabel;

	public GameObject imageSet;
	private UITexture mainImage;

	public GameObject descriptionLabelSet;
	private UILabel descriptionLabel;

	public GameObject maxArrestValueSet;
	private UILabel maxArrestValueLabel;

	/// <summary>
	/// Awake runs before Start, so these cached components are ready when Start calls
	/// SetToContinueScene.
	/// </summary>
	void Awake () {
		summaryLabel = summaryLabelSet.GetComponent<UILabel>();
		mainImage = imageSet.GetComponent<UITexture>();
		descriptionLabel = descriptionLabelSet.GetComponent<UILabel>();
		maxArrestValueLabel = maxArrestValueSet.GetComponent<UILabel>();
	}
	
	void Start () {
		SetToContinueScene();

		// SetToContinueScene runs first so the labels are filled before the state change and
		// before any tutorial overlay opens.
		SingletonMonoBehaviour<GameStateManager>.Instance.GameStateUpdate(GameStateManager.GameState.Continue);

		// 新規ゲームのチュートリアルを殉職再開時に行う
        PersonalData.ClearTutorial(TutorialMaster.NEW_GAME, () => {
	        SingletonMonoBehaviour<TutorialSceneManager>.Instance.StartTutorial(TUTORIAL_NEW_GAME, () => {});
        });
    }
    
	void Update () {
	
	}

	public void OnClickShare() {
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_submit");
		SingletonMonoBehaviour<ScreenShot>.Instance.TakeScreenShot(ScreenShotState.ScreenShotType.GameOver);
	}

	/// <summary>
	/// Only opens ContinueModal; GameOverManager.GameOver has already configured that modal for
	/// this death.
	/// </summary>
	public void OnClickNewGame() {
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_submit");
		SingletonMonoBehaviour<ModalManager>.Instance.OpenModal("ContinueModal", null);

		SingletonMonoBehaviour<AdsManager>.Instance.ShowAdfriIntersAds();
	}

	public void SetToContinueScene() {
		summaryLabel.text = SingletonMonoBehaviour<GameOverManager>.Instance.deadlyList.deadlySummary;
		descriptionLabel.text = SingletonMonoBehaviour<GameOverManager>.Instance.deadlyList.deadlyDescription;
		// For example, a best arrest value of 12 becomes the yellow-coloured string "12" followed
		// by 件.
		maxArrestValueLabel.text = string.Format("{0}件", StringUtils.GetColorStringWithYellow(PersonalData.playData.bestArrestValue.ToString()));
		// The texture path is built from the death key under DeadScene/; if that resource does not
		// load as a Texture2D, the `as` cast leaves mainTexture null.
		mainImage.mainTexture = Resources.Load(string.Format("DeadScene/{0}", SingletonMonoBehaviour<GameOverManager>.Instance.deadlyList.deadlyNameKey)) as Texture2D;
	}
}
