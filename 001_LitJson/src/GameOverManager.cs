/*
 * Runs a death from its key. TryGameOver decides whether a survival challenge fails. GameOver
 * records the death, configures ContinueModal and resets the continue data, then builds the
 * animation scene inside fade callbacks. GameOverContinueScene, which GameOverAnimationScene
 * triggers on a tap, later builds the continue screen the same way. isGameOverExecuting blocks a
 * second GameOver until FinishGameOver clears it.
 */
using UnityEngine;

public class GameOverManager : SingletonMonoBehaviour<GameOverManager> {

	public GameObject ContinueSceneLayer;
	public GameObject GameOverAnimationSceneLayer;

	private GameObject continueScene;
	private GameObject gameoverAnimationScene;

	private bool isGameOverExecuting;

	public DeadlyList deadlyList { get; private set; }

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void StartGameOver () {
		isGameOverExecuting = true;
	}

	public void FinishGameOver () {
		isGameOverExecuting = false;
	}

	/// <summary>
	/// The death happens when PersonalData.TrySurvivalChallenge returns false; the matching
	/// callback runs and that result is returned.
	/// </summary>
	public bool TryGameOver (string deadlyNameKey, System.Action successCallback = null, System.Action errorCallback = null) {
		// 生存チャレンジに失敗したら殉職
		bool isDead = !PersonalData.TrySurvivalChallenge(deadlyNameKey);
		if(isDead) {
			if(successCallback != null) {
				successCallback();
			}
		} else if(errorCallback != null) {
			errorCallback();
		}
		return isDead;
	}

	public void GameOver (string deadlyNameKey) {
		// Ignores further deaths while one is in progress.
		if(isGameOverExecuting) { return; }
		StartGameOver();

		deadlyList = PersonalData.GetDeadlyListFromKey(deadlyNameKey);
		// Read before UnlockDeadly, so the modal learns whether this death was already owned
		// before this run unlocked it.
		bool isOwned = deadlyList.IsOwned();
		// Captured before ResetContinue, so the animation shows this character's nickname.
		CharacterList character = PersonalData.characterData;
		PersonalData.UnlockDeadly(deadlyNameKey);

		GameObject continueModal = SingletonMonoBehaviour<ModalManager>.Instance.modals.Find(obj => obj.name == "ContinueModal");
		continueModal.GetComponent<ContinueModal>().SetUpContinueModal(deadlyList, PersonalData.characterData, isOwned);

		PersonalData.ResetContinue();
		GameOverAnimationScene(character);
	}

	private void GameOverAnimationScene (CharacterList item) {
		// The scene is created inside the first Fade call's completion callback, hidden behind the
		// fade, and GameOverAnimation runs only after the second fade completes.
		SingletonMonoBehaviour<Fader>.Instance.Fade(false, Color.black, 0.3f, 0f, () => {
			gameoverAnimationScene = NGUITools.AddChild(GameOverAnimationSceneLayer, Resources.Load<GameObject>("Prefabs/Scene/GameOverAnimationScene"));
			gameoverAnimationScene.GetComponent<GameOverAnimationScene>().Initialize(item.nickName);
			SingletonMonoBehaviour<Fader>.Instance.Fade(true, Color.black, 0.3f, 0f, () => {
				gameoverAnimationScene.GetComponent<GameOverAnimationScene>().GameOverAnimation();
			});
		});
	}

	public void GameOverContinueScene () {
		SingletonMonoBehaviour<Fader>.Instance.Fade(false, Color.black, 0.3f, 0f, () => {
			continueScene = NGUITools.AddChild(ContinueSceneLayer, Resources.Load<GameObject>("Prefabs/Scene/ContinueScene"));
			SingletonMonoBehaviour<Fader>.Instance.Fade(true, Color.black, 0.3f, 0f, () => {});
		});
	}
}
