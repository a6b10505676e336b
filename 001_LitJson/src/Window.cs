/*
 * Shows a modal window over a backdrop. Enabling the object activates both children and grows the
 * window from a tenth of its scale; CloseWindow shrinks it, and when that tween completes both
 * children are hidden and the object disabled.
 */
using UnityEngine;

public class Window : MonoBehaviour
{
	public GameObject blackScreen;
	public GameObject window;

	void Awake()
	{
		// Requires direct children named BlackScreen and Window; if one is missing, Find returns
		// null and reading gameObject throws.
		blackScreen = transform.Find("BlackScreen").gameObject;
		window = transform.Find("Window").gameObject;
	}

	void OnEnable()
	{
		Debug.Log("OnEnable-Window");
		BlackScreenOnActive();
		OpenWindow();
	}

	void start()
	{
		Debug.Log("startsitayo");
	}

	public void BlackScreenOnActive()
	{
		blackScreen.SetActive(true);
    }

	public void WindowOnActive()
	{
		window.SetActive(true);
    }
	
    public void BlackScreenOnPassive()
	{
		blackScreen.SetActive(false);
	}

    public void WindowOnPassive()
	{
		window.SetActive(false);
	}

	public void OpenWindow()
	{
		WindowOnActive();
		iTween.ScaleFrom(window, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 1f, "easeType", iTween.EaseType.easeInOutBounce));
	}
	
    public void CloseWindow()
	{
		// iTween sends the CloseHandle message to this GameObject once the one-second shrink ends.
		iTween.ScaleTo(window, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 1f, "oncomplete", "CloseHandle", "oncompletetarget", this.gameObject, "easeType", iTween.EaseType.linear));
	}

	void CloseHandle()
	{
		WindowOnPassive();
		BlackScreenOnPassive();
		// The shrink left the window at 0.1; the next OpenWindow grows it from 0.1 back to this scale.
		window.transform.localScale = Vector3.one;
		transform.gameObject.SetActive(false);
	}
}
