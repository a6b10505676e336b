// Stands in for the unity-webview plugin's WebViewObject: keeps its URL and visibility.
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public string Url;
	public bool Visible;

	public void Init()
	{
		Debug.Log("[WebView] init");
	}

	public void LoadURL(string url)
	{
		Url = url;
		Debug.Log("[WebView] load " + url);
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		Debug.Log(string.Format("[WebView] margins {0} {1} {2} {3}", left, top, right, bottom));
	}

	public void SetVisibility(bool visible)
	{
		Visible = visible;
		Debug.Log("[WebView] " + (visible ? "shown" : "hidden") + " " + Url);
	}
}
