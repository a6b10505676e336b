/*
 * Performs one HTTP call through Unity's WWW and keeps the outcome. GET or POST resets the state
 * and starts Connect, which sends a GET when the form is null or empty and a POST otherwise.
 * Connect waits through the timeout coroutine, then stores either the response text or an error
 * text. It sets finished and destroys its own GameObject. Callers poll finished and then read
 * error and result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class WebConnector : MonoBehaviour {
    public bool finished { get; private set; }
    public bool error { get; private set; }
    public string result { get; private set; }

	/// <summary>
	/// Seconds of real time; the deadline uses realtimeSinceStartup, so Time.timeScale does not
	/// change it.
	/// </summary>
	float timeoutSecond = 60;

    public static WebConnector CreateInstance()
    {
        var obj = new GameObject("WebConnector");
        return obj.AddComponent<WebConnector>();
    }
	/// <summary>
	///  Get
	/// </summary>
	/// <param name="url">接続URL</param>
    public void GET(string url)
    {
        finished = false;
        error = false;
        result = null;

        StartCoroutine(Connect(url));
    }

	/// <summary>
	/// Post
	/// </summary>
	/// <param name="url">接続URL</param>
	/// <param name="form">パラメータ</param>
	public void POST (string url, Dictionary<string,string> form, Dictionary<string,string> headers=null){
		finished = false;
		error = false;
		result = null;

		StartCoroutine(Connect(url, form, headers));
	}

	IEnumerator Connect(string url)
	{
		yield return Connect(url, null, null);
	}

	/// <summary>
	/// WWW
	/// </summary>
	/// <param name="url">接続URL</param>
	/// <param name="form">パラメータ</param>
	IEnumerator Connect(string url, Dictionary<string,string> form, Dictionary<string,string> headers){
		WWW www = (form == null || !form.Any()) ? ConnectGET(url, headers) : ConnectPOST(url, form, headers);

		// Started by name; it ends when the WWW completes or when the deadline passes.
		yield return StartCoroutine("ResponceCheckForTimeOutWWW", www);

		// isDone is false here only when the timeout loop stopped waiting first.
		if(www.isDone){
			error = (www.error != null);
			result = error
                ? www.error
                : www.text;
		}else{
			error  = true;
			result = "Connection TimeOut";
		}

		// Set before Destroy, so a poller sees finished only after error and result are filled.
		finished = true;
		Destroy(this.gameObject);
	}

	/// <summary>
	/// WWWのタイムアウト処理
	/// </summary>
	IEnumerator ResponceCheckForTimeOutWWW (WWW www){
		// The deadline is fixed at the start: a start at 12.5 seconds gives a timeout at 72.5.
		float timeout = Time.realtimeSinceStartup + timeoutSecond;   
		while(!www.isDone){
			if( Time.realtimeSinceStartup < timeout ){
				yield return null;
			}else{
				Debug.Log("TimeOut");
                break;
            }
		}
	}

    private WWW ConnectGET(string url, Dictionary<string,string> headers) {
        return new WWW(url, null, headers);
    }

    private WWW ConnectPOST(string url, Dictionary<string,string> form, Dictionary<string,string> headers) {
        var wwwForm = new WWWForm();
        foreach (KeyValuePair<string,string> pair in form) {
            wwwForm.AddField(pair.Key, pair.Value);
        }

        // wwwForm.data is the form's URL-encoded body; a non-null body makes WWW send a POST.
        return new WWW(url, wwwForm.data, headers);
    }
}
