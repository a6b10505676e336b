using UnityEngine;
using System;

/// <summary>
/// Shows a tutorial in the Tutorial modal ("Prefabs/Modal/Tutorial" under "TutorialLayer", opened
/// through MenueController). A tap on it closes it, and the caller's callback runs once it has closed.
/// </summary>
public class TutorialSceneManager : SingletonMonoBehaviour<TutorialSceneManager> {

	public void StartTutorial (TutorialMaster tutorial, Action closed) {
		Debug.Log("チュートリアル表示: " + tutorial);
		// 呼び出し元でクリア済みにされたチュートリアルを保存する
		SaveLoad.Save(PersonalData.playData);

		BaseUIState state = Modal.RequireModal(Modal.ModalType.Tutorial);
		GameObject tutorialObj = MenueController.Instance.Open(state);
		tutorialObj.GetComponentInChildren<UISprite>().spriteName = string.Format("tutorial_{0}", tutorial.ToString().ToLower());

		BaseModal modal = tutorialObj.GetComponent<BaseModal>();
		EventDelegate.Add(modal.onCompleteClosed, () => {
			MenueController.Instance.Close(state);
			closed();
		}, true);
		EventDelegate.Add(tutorialObj.GetComponent<UIButton>().onClick, () => {
			CloseTutorial(modal);
		}, true);
	}

	void CloseTutorial (BaseModal modal) {
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_submit");
		if (Time.timeScale > 0f) {
			modal.Close();
		} else {
			// 時間停止中(フィーバーのチュートリアル)は iTween が進まないので、アニメーションなしで閉じる
			modal.SendMessage("OnCompleteClosed");
		}
	}
}
