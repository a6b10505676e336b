/*
 * Sends one API request and keeps its outcome. Create makes a new GameObject that holds this
 * component and attaches the Api object chosen by the key, with optional post data. The
 * SendRequest coroutine checks a static busy flag, so only one request runs at a time across all
 * instances. Request makes a WebConnector child, posts the API's URL and parameters, waits for it,
 * and then decodes the JSON reply and reads its "failed" code. Callers read error, errorType,
 * errorCode, result and apiResult once finished is true; the object then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class RequestController : MonoBehaviour {

    private Api.ApiBase api;
    private string sendUrl;
    private Dictionary<string,string> sendParams;
    public bool error{ get; private set;}
	public string result{ get; private set; }
	public bool finished;
    /// <summary>
    /// Holds the decoded JSON object of a reply that arrived; it stays empty when the connection
    /// itself failed.
    /// </summary>
    public Dictionary<string,object> apiResult = new Dictionary<string, object>();

	public ErrorType errorType;
	public Api.FailedCode apiFailedCode;
	public string errorCode;
	public string maintenanceMes;

	/// <summary>
	/// Linkの再送回数の上限
	/// ※現在 再送設定を 0回(接続失敗のリトライポップアップを表示しない設定)にしている為、変更はしない 
	/// </summary>
	private bool retryFlg = true;
	/// <summary>
	/// With both set to 1, the retry test in SendRequest is 1 &lt; 1, which is false, so a failed
	/// request is not sent again.
	/// </summary>
	private int retryCount = 1;
	private int maxRetryCount = 1;


    public static RequestController Create(Api.RequestApi apiKey)
    {
		Debug.Log ("request Api: " + apiKey.ToString());
		var request = MakeRequestController();
		var api = Api.Factory(apiKey);
        request.api = api;
		return request;
    }

	public static RequestController Create(Api.RequestApi apiKey , Dictionary<string,object> data)
	{
		var request = RequestController.Create( apiKey );
		// PostData is called only for non-null, non-empty data; otherwise the API keeps its own
		// parameters.
		if( data != null && data.Any()){
			request.api.PostData( data );
		}
		return request;
	}
	
    /// <summary>
    /// Static, so it is shared by every RequestController. It marks that some request is in flight.
    /// </summary>
    static bool aliveApiRequest = false;
	public System.Collections.IEnumerator SendRequest(Dictionary<string,string> headers=null)
	{
		bool retry = false;
		do {
			// A second request made while another runs is not sent; it ends at once as an Exit
			// error.
			if (aliveApiRequest) {
				error = true;
				errorType = ErrorType.Exit;
			} else {
				aliveApiRequest = true;
				StartIndicator ();
				// Waits for the whole Request coroutine, including the network wait and the reply
				// parsing.
				yield return StartCoroutine (Request (headers));
				StopIndicator ();
			}
			if (error){
				retry = !this.finished && retryFlg ;
				retry = retryCount < maxRetryCount;
				if (retry) {
					retryCount++;
					retryFlg = true;
					aliveApiRequest = false;
				}else{
					retryFlg = false;
				}
			}else{
				break;
			}
		} while (retry);
		
		// Cleared when this request was sent, success or failure, so the next request is not blocked;
		// a call refused as Exit leaves the live request's flag alone.
		if (errorType != ErrorType.Exit) {
			aliveApiRequest = false;
		}

		finished = true;
		Destroy(this.gameObject);
	}

    IEnumerator Request(Dictionary<string,string> headers=null){
		
		var connector = WebConnector.CreateInstance();
		// A child, so it lives through a level load as this object does.
		connector.transform.parent = transform;
        SetRequestParameter();
		Debug.Log ("request post. " + sendUrl + " " + sendParams);
        connector.POST(sendUrl, sendParams , headers);

		// Polls once a frame until the connector has stored its outcome.
		while(!connector.finished){
			yield return 0;
		}
		if(connector.error){
			Debug.Log("request failed. " + connector.result);
			this.result = connector.result;
			this.error = true;
			Debug.Log ("connectError");
			// Every connection failure, WebConnector's own timeout included, is recorded as
			// TimeOut with errorCode "500".
			errorType = ErrorType.TimeOut;
			errorCode = "500";
		}else{
			Debug.Log("request succeed. " + connector.result);
			this.result = connector.result;
			
			apiResult = ResultParam(connector.result);
            // The "failed" field is read as text, parsed and cast to the enum. A reply without
            // that key, or with a non-numeric value, throws here.
            var code = (Api.FailedCode)int.Parse(apiResult["failed"].ToString());
			switch(code)
            {
                // Only FailedCode.Success counts as success; every other value is stored as
                // apiFailedCode and errorCode.
                case Api.FailedCode.Success:
                    this.error = false;
                    break;

				default:
					this.error = true; // エラー
					errorType = ErrorType.ApiFailed;
                    apiFailedCode = code;
					errorCode = apiResult["failed"].ToString();
					break;
            }
		}
	}

	void Awake() {

		this.error = false;
		result = null;
		this.finished = false;
	}

    static RequestController MakeRequestController()
    {
        var obj = new GameObject("RequestController");
        return obj.AddComponent<RequestController>();
    }

    void SetRequestParameter()
    {
        sendUrl = api.SendUrl();  
        sendParams = MakeSendParam(api.SendParams());
    }

	public enum ErrorType{
		TimeOut = 1, 
		Exit = 2,
		ApiFailed = 3,
		VersionUp = 4, // アプリバージョンアップ
		MasterVersionUp = 5, // マスタバージョンアップ
	}

    Dictionary<string, string> MakeSendParam(Dictionary<string,object> postData)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();

        // With no post data the form stays empty, and WebConnector then sends a GET instead of a
        // POST.
        if(postData.Any()){
			Debug.Log ("PostData is Not Null");
			// All post data goes as one JSON string in the single form field "data".
			string sendParam = Conversion.Json.Encode(postData);
			Debug.Log ("sendParam: " + sendParam);
			form.Add("data",sendParam);
        }else{
            Debug.Log ("Postdata is null" );
        }
		return form;
    }

    Dictionary<string, object> ResultParam(string resulText)
    {
        Debug.Log("result:" + resulText);
		// The cast expects a JSON object at the top level; any other top-level value throws.
		Dictionary<string, object> postResult = (Dictionary<string, object>)Conversion.Json.Decode(resulText);
        Debug.Log("ResultParam -> jsonDecode: " + postResult);
        return postResult;
    }

    /// <summary>
    /// Clears the retry flag and the shared busy flag, so a later request is not refused as Exit.
    /// </summary>
    public void OnPushOK()
    {
        retryFlg = false;
		aliveApiRequest = false;
    }

	/// <summary>
	/// インジケーターの出現
	/// </summary>
	void StartIndicator() {
		StartCoroutine(Utils.Loading());
	}


	/// <summary>
	/// インジケーターを停止する
	/// </summary>
	void StopIndicator() {
		Utils.StopIndicator();
	}
}
