using UnityEngine;

/// <summary>
/// 殉職後の続行モーダル。殉職の内容、初めての殉職かどうか、殉職した刑事を出し、
/// ボタンで次の世代をメイン画面から始める。
/// </summary>
public class ContinueModal : MonoBehaviour {

	// 殉職の内容
	public UILabel deadlyLabel;
	// 初めての殉職かどうか
	public UILabel firstTimeLabel;
	// 殉職した刑事
	public UILabel characterLabel;

	/// <summary>
	/// Filled by GameOverManager.GameOver before the death is recorded: isOwned tells a repeat
	/// from a first death, which also raised the arrest bonus by clearBonus.
	/// </summary>
	public void SetUpContinueModal (DeadlyList deadlyList, CharacterList character, bool isOwned) {
		deadlyLabel.text = deadlyList.deadlySummary;
		if (isOwned) {
			firstTimeLabel.text = "記録済みの殉職";
		} else {
			firstTimeLabel.text = string.Format ("初めての殉職！\n検挙ボーナス +{0}%",
				StringUtils.GetColorStringWithYellow ((deadlyList.clearBonus * 100.0f).ToString ("0.0")));
		}
		// 殉職するとその刑事の deadlyDP が入る
		characterLabel.text = string.Format ("{0}刑事\n+{1} DP", character.nickName,
			StringUtils.GetColorStringWithYellow (character.deadlyDP.ToString ()));
	}

	/// <summary>
	/// The modal closes first; once no modal is open the game over ends and the main game view
	/// loads with the next generation.
	/// </summary>
	public void OnClickSubmit () {
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("se_submit");
		SingletonMonoBehaviour<ModalManager>.Instance.WaitForModalClosed (() => {
			SingletonMonoBehaviour<GameOverManager>.Instance.FinishGameOver ();
			SingletonMonoBehaviour<LoadLevelManager>.Instance.LoadMainGameView ();
		});
		SingletonMonoBehaviour<ModalManager>.Instance.CloseModal (gameObject.name);
	}
}
