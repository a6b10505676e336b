/*
 * Creates a WebViewObject beside this controller, loads url into it when set, and insets it from
 * the screen edges by margins converted from the UIRoot's design units to screen pixels. Start
 * draws it immediately. LoadUrl, HideView and OpenView act only once DrawWebView has created the
 * view; before that they do nothing.
 */
using UnityEngine;
using System;

public class WebViewController : BaseSimpleMonoBehaviour
{
    WebViewObject webViewObject;
    public string url = string.Empty;
    public Bounds bounds;
    public Margins margins;
    float scale;
    float heightOffset;

    [Serializable]
    public class Bounds
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    [Serializable]
    public class Margins
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    protected override void Start()
    {
        DrawWebView();
    }

    protected void DrawWebView()
    {
        Debug.Log("WebView:" + url);
        // Requires a GameObject named MainGameView carrying a UIRoot; its manual size is the
        // design resolution.
        UIRoot originalSize = GameObject.Find("MainGameView").GetComponent<UIRoot>();
        // Pixels per design unit, taken from heights: a 1920-pixel-high screen with manualHeight
        // 960 gives scale 2.
        float scale = Screen.height / (float)originalSize.manualHeight;
        float wh_hw = originalSize.manualHeight / (float)originalSize.manualWidth;
        // Height the design aspect would fill at full screen width; offset is half the leftover
        // height. E.g. 640x1136 design on a 1080x1920 screen: ratio 1.775, render_height 1917,
        // offset 1.5.
        float render_height = Screen.width * wh_hw;
        float offset = (Screen.height - render_height) / 2;
        Debug.Log(String.Format("{0} | {1} | {2} | {3} | {4} | {5} | {6} | {7} | {8}"
                    , Screen.width, Screen.height, originalSize.manualWidth, originalSize.manualHeight
                    , scale, render_height, offset, wh_hw, render_height));
        Debug.Log(String.Format("l:{0} | t:{1} | r:{2} | b:{3}",
                (int)(margins.left * scale), (int)((margins.top + offset) * scale), (int)(margins.right * scale), (int)((margins.bottom + offset) * scale)));

        webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
        // Parents the view to this object's parent so it sits beside this controller in the
        // hierarchy.
        webViewObject.transform.parent = this.transform.parent;
        webViewObject.Init();
        // An empty url leaves the view blank until LoadUrl is called.
        if (url != string.Empty)
        {
            webViewObject.LoadURL(url);
        }
        // Top and bottom add offset after scaling the margin; each int cast truncates toward zero.
        webViewObject.SetMargins((int)(margins.left * scale),
                                    (int)(margins.top * scale + offset),
                                    (int)(margins.right * scale),
                                    (int)(margins.bottom * scale + offset));
        webViewObject.SetVisibility(true);
    }

    public void LoadUrl(string url)
    {
        if(webViewObject != null)
            webViewObject.LoadURL(url);
    }

    public void HideView()
    {
        if (webViewObject != null)
            webViewObject.SetVisibility(false);
    }

    public void OpenView()
    {
        if (webViewObject != null)
            webViewObject.SetVisibility(true);
    }
}
