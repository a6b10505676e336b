/*
 * Sends GET and POST requests through Unity's WWW class and reports how they end through success
 * flags, callbacks and delegate lists. GET and POST store the request in the shared _www field and
 * start WaitForRequest. That coroutine waits in CheckForTimeOutWWW, saves the response text in
 * responceData, then runs the success or error callback. PostShopPayment builds on POST: it polls
 * IsPostSuccess each frame, parses responceData with LitJson into ResponseShopPaymentData, and
 * then fires the onSuccessed delegates. Every request shares _www and responceData, so a request
 * started before the previous one ends replaces what the earlier coroutine reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

/// <summary>
/// アプリケーション全体で利用するネットワーク関連の機能。
/// </summary>
public class NetworkManager : SingletonDontDestroyOnLoadMonoBehaviour<NetworkManager>
{
	/// <summary>サーバと通信できるかどうか</summary>
	bool m_ServerConnect;
	/// <summary>サーバへの接続可否</summary>
	public bool serverConnect { get { return m_ServerConnect; } private set { m_ServerConnect = value; } }

	/// <summary>GET処理に成功したか</summary>
	bool m_IsGetSuccess;
	public bool IsGetSuccess { get { return m_IsGetSuccess; } private set { m_IsGetSuccess = value; } }
	/// <summary>POST処理に成功したか</summary>
	bool m_IsPostSuccess;
	public bool IsPostSuccess { get { return m_IsPostSuccess; } private set { m_IsPostSuccess = value; } }
	/// <summary>存在チェック</summary>
	bool presentCheck;
	/// <summary>応答文</summary>
	private string responceData;

	/// <summary>
	/// The request in flight. GET and POST set it, the wait coroutines and Update read it, and
	/// Dispose sets it to null, which also happens on error or timeout.
	/// </summary>
	private WWW _www;
	public string PostShopPaymentAPI {
		get { return Api.Factory (Api.RequestApi.PostShopPayment).GetUrl (); }
	}

	/// <summary>
	/// Builds a new dictionary on every read. The hash header is derived from the stored uuid
	/// through GenerateUserHash, and reading this also triggers the lazy load of
	/// PersonalData.playData.
	/// </summary>
	public Dictionary<string,string> userInfoHeader {
		get {
			Dictionary<string,string> d = new Dictionary<string, string> ();
			d.Add ("User-Id", PersonalData.playData.userID);
			d.Add ("User-Uuid", PersonalData.playData.uuid);
			d.Add ("User-Hash", PersonalData.GenerateUserHash (PersonalData.playData.uuid));
			return d;
		}
	}

	/// <summary>
	/// アクティブになったとき
	/// </summary>
	void OnEnable ()
	{
		// Clears the flags and the stored response, so re-enabling the component after Update
		// switched it off starts from a clean state.
		Initialize ();
	}
	
	/// <summary>
	/// 非アクティブになったとき
	/// </summary>
	void OnDisable ()
	{
	}
	

	/// <summary>
	/// リセットメソッド
	/// 最初の呼び出しは１フレーム目
	/// OnEnableと初回のみ１回連続で呼び出される
	/// </summary>
	void Start ()
	{
	}

	/// <summary>
	/// 通信が完了したか
	/// 毎フレーム問い合わせを行う
	/// </summary>
	void Update ()
	{
		// The component disables itself whenever no request is held. This includes the state
		// before any request has been made and the state after Dispose.
		if (_www == null) {
			Debug.Log ("通信終了です");
			this.enabled = false;
		}
	}

	void Initialize ()
	{
		IsGetSuccess = false;
		IsPostSuccess = false;
		presentCheck = false;
		responceData = null;
	}

	#region GET
	/// <summary>
	/// GET文
	/// </summary>
	/// <returns>URL</returns>
	/// <param name="url">URL</param>
	public WWW GET (string url, Dictionary<string,string> header)
	{
		IsGetSuccess = false;
		// A null body makes WWW send a GET with the given headers. Only a success callback is
		// passed, so IsGetSuccess stays false after an error or timeout.
		_www = new WWW (url, null, header);
		StartCoroutine (WaitForRequest (GetSuccess));
		return _www;
	}

	void GetSuccess ()
	{
		IsGetSuccess = true;
	}
	#endregion

	#region POST
	/// <summary>
	/// POST文
	/// </summary>
	/// <returns>URL</returns>
	/// <param name="url">ベースURL</param>
	public WWW POST (string url, Dictionary<string,string> post, Dictionary<string,string> header, Action errorCallback = null)
	{
		IsPostSuccess = false;
		WWWForm form = new WWWForm ();

		// Each entry becomes a form field, and the form's encoded bytes become the request body.
		foreach (KeyValuePair<string,string> post_arg in post) {
			form.AddField (post_arg.Key, post_arg.Value);
			UnityEngine.Debug.Log ("Key:" + post_arg.Key + ", value:" + post_arg.Value);
		}

		Debug.Log ("serverDomain: " + url);

		_www = new WWW (url, form.data, header);
		// PostSuccess is passed as both the success and the finish callback, so IsPostSuccess
		// becomes true after an error as well. PostShopPayment relies on this to leave its wait
		// loop and then check its own error flag.
		StartCoroutine (WaitForRequest (PostSuccess, errorCallback, PostSuccess));
		return _www;
	}

	void PostSuccess ()
	{
		IsPostSuccess = true;
	}

	#endregion



	/// <summary>
	/// coroutine for Request
	/// </summary>
	/// <returns>The for request.</returns>
	private IEnumerator WaitForRequest (Action successCalback, Action errorCallback = null, Action finishCallback = null)
	{
		// Waits up to 300 seconds of Time.time. On timeout, CheckForTimeOutWWW disposes _www, so
		// the null check below sends the request to the error branch and logs TimeOut.
		yield return StartCoroutine (CheckForTimeOutWWW (300.0f));
		if (_www != null && _www.error == null) {
			Debug.Log ("WWW Ok!: " + _www.text);
			responceData = _www.text;
			successCalback ();
		} else {
			Debug.LogError ("WWW Error: " + (_www != null ? _www.error : "TimeOut"));
			// _www is released before errorCallback runs, so the callback already sees it as null.
			this.Dispose ();
			if (errorCallback != null) {
				errorCallback ();
			}
		}
		if (finishCallback != null) {
			finishCallback ();
		}
		yield return null;
	}


	/// <summary>
	/// レシートのPOST
	/// </summary>
	/// <param name="receipt">Receipt.</param>
	/// <param name="callback">Callback.</param>
	public IEnumerator PostShopPayment (string receipt, Action<ResponseShopPaymentData> callback = null, Action error_callback = null)
	{
		responceData = null;
		Dictionary<string, string> postData = new Dictionary<string, string> ();
		postData.Add ("receipt-data", receipt);
		bool isPostError = false;
		// The error lambda only records the failure. The loop below still ends, because POST's
		// finish callback sets IsPostSuccess in both outcomes.
		POST (PostShopPaymentAPI, postData, this.userInfoHeader, () => {
			isPostError = true;
		});
		while (!IsPostSuccess) {
			Debug.Log ("PostShopPayment POST中");
			yield return null;
		}
		if (isPostError) {
			Debug.Log ("wwwError");
			if (error_callback != null) {
				error_callback ();
			}
			yield break;
		}
		Debug.Log ("PostShopPayment 成功");
		Debug.Log ("RESPONSE: " + responceData);

		// responceData holds the text that WaitForRequest saved on success.
		ResponseShopPaymentData shopPaymentData = JsonMapper.ToObject<ResponseShopPaymentData> (responceData);


		if (callback != null) {
			callback (shopPaymentData);
		}

		// The registered onSuccessed delegates run after the caller's own callback.
		this.OnSuccessed ();

		yield return null;
	}

	/// <summary>
	/// Timeoutチェック
	/// </summary>
	/// <returns>The for time out.</returns>
	/// <param name="timeout">Timeout.</param>
	private IEnumerator CheckForTimeOutWWW (float timeout)
	{
		float requestTime = Time.time;
		
		// Time.time follows the time scale, so the limit counts game time rather than wall time.
		while (!_www.isDone) {
			if (Time.time - requestTime < timeout)
				yield return null;
			else {
				Debug.LogWarning ("TimeOut");
				Dispose ();
				Utils.ShowDialogMessage ("タイムアウトしました。");
				break;
			}
		}
		yield return null;
	}

	/// <summary>
	/// Wwwのdispose
	/// </summary>
	public void Dispose ()
	{
		if (_www != null) {
			_www.Dispose ();
		}
		_www = null;
	}

	/// <summary>
	/// SNSにメッセジ送信
	/// </summary>
	public void SendMessageSNS (ScreenShotState.ScreenShotType type)
	{
		SocialConnector.Share (ScreenShotState.CreateText (type), null);
	}

	public void SendMessageSNS (ScreenShotState.ScreenShotType type, string filePath)
	{
		SocialConnector.Share (ScreenShotState.CreateText (type), null, filePath);
	}

	
	#region コールバック登録メソッド
	public List<EventDelegate> onSuccessed = new List<EventDelegate> ();

	/// <summary>
	/// Swaps in an empty list before running the snapshot, so delegates added while it runs land in
	/// the new list. Afterwards every non-null delegate not marked oneShot is put back, so oneShot
	/// delegates run only once.
	/// </summary>
	public void OnSuccessed ()
	{
		if (onSuccessed != null) {
			m_Temp = onSuccessed;
			onSuccessed = new List<EventDelegate> ();
			EventDelegate.Execute (m_Temp);
			for (int i = 0, imax = m_Temp.Count; i < imax; ++i) {
				EventDelegate del = m_Temp [i];
				if (del != null && !del.oneShot)
					EventDelegate.Add (onSuccessed, del, del.oneShot);
			}
			m_Temp = null;
		}
	}
	
	
	public List<EventDelegate> onFailed = new List<EventDelegate> ();
	
	/// <summary>
	/// Same swap-and-restore pattern as OnSuccessed, applied to the failure list.
	/// </summary>
	public void OnFailed ()
	{
		if (onFailed != null) {
			m_Temp = onFailed;
			onFailed = new List<EventDelegate> ();
			EventDelegate.Execute (m_Temp);
			for (int i = 0, imax = m_Temp.Count; i < imax; ++i) {
				EventDelegate del = m_Temp [i];
				if (del != null && !del.oneShot)
					EventDelegate.Add (onFailed, del, del.oneShot);
			}
			m_Temp = null;
		}
	}

	#endregion


	/// <summary>
	/// Scratch reference shared by OnSuccessed and OnFailed. It is non-null only while one of them
	/// runs.
	/// </summary>
	List<EventDelegate> m_Temp;
	

}
