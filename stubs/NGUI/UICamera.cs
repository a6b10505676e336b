// Replaces NGUI's UICamera: the host taps an object through it; while it is disabled (touch off) taps do nothing.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// True when an enabled UICamera is on an active object.
	public static bool touchEnabled
	{
		get
		{
			foreach (UICamera cam in FindObjectsOfType<UICamera>())
				if (cam.enabled) return true;
			return false;
		}
	}

	// A tap on target: OnPress(true), OnPress(false), then OnClick. Returns false (and sends nothing) while
	// touch is off or when target is missing or inactive.
	public static bool Tap(GameObject target)
	{
		if (target == null || !target.activeInHierarchy || !touchEnabled) return false;
		target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}
}
