/*
 * Shows the policy page in a web view inside the config menu. Initialize creates a new
 * WebViewController under Contents and opens the URL read from Config under "Url"/"Policy". The
 * back and close handlers hide the view, destroy all Contents children, then return control to the
 * ConfigSceneManager.
 */
using UnityEngine;

public class LicenseSceneController : BaseUIScene {
	public ConfigSceneManager menuScene;
	//　子BGオブジェクト
	public Transform Contents;	
	
	//　WebView
	public WebViewController webviewPrefab;
	private WebViewController webview;
	
	public override void Initialize() {	
		// WebView生成
		webview = Instantiate(webviewPrefab) as WebViewController;
		// Parenting the instance under Contents lets ClearWebView remove it together with any
		// other children.
		webview.transform.parent = Contents;
		webview.transform.localScale = Vector3.one;
		webview.transform.localPosition = Vector3.zero;
		
		// WebView開く
		webview.url = Config.Get("Url", "Policy");
		webview.OpenView();
	}
	public void PrevMenue_(){
		// HideView runs before ClearWebView because the web view is destroyed as one of Contents'
		// children.
		webview.HideView();
		ClearWebView();
		menuScene.PrevMenue();
	}
	public void CloseMenue_(){
		webview.HideView();
		ClearWebView();
		menuScene.CloseMenue();
	}
	
	void ClearWebView(){
		// Destroy is deferred to the end of the frame, so enumerating Contents while destroying
		// still reaches every child.
		foreach(Transform child in Contents){
			Destroy(child.gameObject);	
		}
	}
}
