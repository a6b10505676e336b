using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RenreVik;

/// <summary>
/// Title scene: the replay captions, then the scroll, then the title view whose start button loads
/// the main view. The title is the first scene of a launch, so the once-a-launch work starts here.
/// </summary>
public class TitleSceneController : SingletonMonoBehaviour<TitleSceneController> {

	public GameObject replayScene;
	public GameObject scrollScene;
	public GameObject titleView;

	void Start () {
		LaunchInitialize();
	}

	/// <summary>
	/// Counts this start and the login day (their sudden deaths run in the main view), schedules the
	/// login reminders and asks the server for the user.
	/// </summary>
	void LaunchInitialize () {
		BaseGameOverSuddenManager<DeadByApplicationStartManager>.Instance.SetTryDead();
		BaseGameOverSuddenManager<DeadBySuccesiveLoginManager>.Instance.SetTryDead();
		SaveLoad.Save(PersonalData.playData);

		SingletonMonoBehaviour<FelloPushManager>.Instance.UpdateRemindLogin();

		Dictionary<string, string> header = Api.GenerateHeader();
		RequestController request = RequestController.Create(Api.RequestApi.GetUserInfo);
		// 通信中にメイン画面へ進んでも消えないように
		DontDestroyOnLoad(request.gameObject);
		request.StartCoroutine(RequestUserInfo(request, header));
	}

	static IEnumerator RequestUserInfo (RequestController request, Dictionary<string, string> header) {
		// SendRequest は最後に自分の GameObject を破棄するので、同じフレームのうちに結果を読む
		IEnumerator send = request.SendRequest(header);
		while (send.MoveNext()) {
			yield return send.Current;
		}
		if (request.error) {
			Debug.LogWarning(string.Format("GetUserInfo failed: {0} {1}", request.errorType, request.errorCode));
			yield break;
		}
		PersonalData.playData.userID = request.apiResult["user_id"].ToString();
		// 以後のリクエストも同じ uuid で送る
		PersonalData.playData.uuid = header["User-Uuid"];
		SaveLoad.Save(PersonalData.playData);
		Debug.Log("userID: " + PersonalData.playData.userID);
	}

	public void ScrollViewTransition () {
		replayScene.SetActive(false);
		scrollScene.SetActive(true);
	}

	public void TitleViewTransition () {
		scrollScene.SetActive(false);
		titleView.SetActive(true);
	}
}
