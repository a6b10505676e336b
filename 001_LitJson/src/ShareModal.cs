/*
 * Shows a screenshot inside a fixed frame and wires the modal's buttons. The frame size is read
 * once from the UITexture, and SetScreenShot fits each new shot inside it by aspect ratio. Start
 * hooks sounds onto every submit and cancel button, plus sharing on "ShareBtn" and closing through
 * ModalManager on "ShareModalCloseBtn".
 */
using UnityEngine;

public class ShareModal : MonoBehaviour
{	
	public GameObject[] submitButtons;
	public GameObject[] cancelButtons;
	public GameObject screenShotTexSet;

    UITexture m_ScreenShotTex;
    UITexture screenShotTex {
        get {
            if(m_ScreenShotTex == null) {
                m_ScreenShotTex = screenShotTexSet.GetComponent<UITexture>();
            }
            return m_ScreenShotTex;
        }
    }

    /// <summary>
    /// Cached on first read, so SetScreenShot's later resizing never changes the frame size it
    /// scales from.
    /// </summary>
    float? _fixWidth = null;
    public float fixWidth 
    {
        get {
            if(!_fixWidth.HasValue) {
                _fixWidth = screenShotTex.width;
            }
            return _fixWidth.Value;
        }
    }

    float? _fixHeight = null;
    public float fixHeight 
    {
        get {
            if(!_fixHeight.HasValue) {
                _fixHeight = screenShotTex.height;
            }
            return _fixHeight.Value;
        }
    }

	void OnEnable()
	{
	}

	void Start()
	{
        Debug.Log("SharaModal初期化");
		// Start runs once per component, so listeners are added only once even if the modal is
		// reopened.
		ButtonEventInitialize();
	}
	
	void Update()
	{
	}

	public void SetScreenShot(Texture2D screenShot, Rect screenShotRect) 
	{
        float wRatio = screenShotRect.width/screenShotRect.height;
        float hRatio = screenShotRect.height/screenShotRect.width;

        // Portrait shots narrow the width, e.g. 720x1280 with fixWidth 400 gives 225; a square
        // shot takes the else branch and keeps the frame's height. The other side goes back to
        // the frame's size, so an earlier shot leaves nothing shrunk.
        if (hRatio > wRatio) {
            screenShotTex.width = (int)(fixWidth * wRatio);
            screenShotTex.height = (int)fixHeight;
        } else {
            // Landscape example: 1280x720 with fixHeight 300 gives hRatio 0.5625 and height
            // (int)168.75 = 168.
            screenShotTex.height = (int)(fixHeight * hRatio);
            screenShotTex.width = (int)fixWidth;
        }

        Debug.Log("wRatio:" + wRatio);
        Debug.Log("hRatio:" + hRatio);
        Debug.Log("fixWidth:" + fixWidth);
        Debug.Log("fixHeight:" + fixHeight);
        
		screenShotTex.mainTexture = screenShot;
	}

	void ButtonEventInitialize()
	{
		foreach(GameObject btnObj in submitButtons) {
			AddOnCompleteSubmitProcess(btnObj);
		}
        
        foreach(GameObject btnObj in cancelButtons) {
            AddOnCompleteCancelProcess(btnObj);
		}
	}

	void AddOnCompleteSubmitProcess(GameObject buttonObj) 
	{
        UIButton btn = buttonObj.GetComponent<UIButton>();
        // Passing false keeps the listener after it fires; the sound plays on each click before
        // the name-specific action added below.
        EventDelegate.Add(btn.onClick, () => {
            AudioManager.Instance.PlaySE("se_submit");
        } , false);
        
        
        switch(buttonObj.name) {
            case "ShareBtn":
                EventDelegate.Add(btn.onClick, () => {
                    // Uses the type and file path ScreenShot holds at click time, not when the
                    // button was wired.
                    NetworkManager.Instance.SendMessageSNS(ScreenShot.Instance.screenShotType, ScreenShot.Instance.filePath);
                } , false);
                break;
        }
	}
	
	void AddOnCompleteCancelProcess(GameObject buttonObj) 
	{
        UIButton btn = buttonObj.GetComponent<UIButton>();
        EventDelegate.Add(btn.onClick, () => {
            AudioManager.Instance.PlaySE("se_cancel");
        } , false);
        
        
        switch(buttonObj.name) {
            case "ShareModalCloseBtn":
                EventDelegate.Add(btn.onClick, () => {
                    // Goes through ModalManager so the close tween, screen cover and game state
                    // are handled there.
                    ModalManager.Instance.CloseModal("ShareModal");
                } , false);
                break;
        }
	}
}
