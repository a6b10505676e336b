using UnityEngine;

/// <summary>
/// Defers the web view until Draw is first called; later Draw calls do nothing.
/// </summary>
public class WebViewSettingController : WebViewController {
    bool isDraw;

    protected override void Start()
    {
    }

    public void Draw()
    {
        if (isDraw)
            return;
        isDraw = true;
        DrawWebView();
    }
}
