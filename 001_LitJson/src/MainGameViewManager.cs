using UnityEngine;
using RenreVik;

/// <summary>
/// The main game view: each time it starts, the sudden deaths queued at launch are tried; returning
/// from an event puts the game back in its main state.
/// </summary>
public class MainGameViewManager : SingletonMonoBehaviour<MainGameViewManager> {

	void Start () {
		SingletonMonoBehaviour<GameStateManager>.Instance.GameStateUpdate(GameStateManager.GameState.MainGame);
		// 起動時に積まれた突然殉職を実行
		BaseSingleton<GameOverSuddenQueue>.Instance.ExecuteAll();
	}

	public void ComeBackMainGameView () {
		SingletonMonoBehaviour<GameManager>.Instance.ChangeStateToMainGame();
		// 使った捜査ポイントや事件の結果を保存
		SaveLoad.Save(PersonalData.playData);
		// 捜査から戻ったとき、インタースティシャル広告を確率で表示
		SingletonMonoBehaviour<AdsManager>.Instance.ShowAdfriIntersAdsRandomizer(PersonalData.showInterAdsInterval);
	}
}
