// Replaces NGUI's UICamera: the host taps an object through it; while it is disabled (touch off) taps do nothing.
using System.Linq;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// True when an enabled UICamera is on an active object.
	public static bool touchEnabled { get { return FindObjectsOfType<UICamera>().Any(cam => cam.enabled); } }

	// A tap on target: OnPress(true), OnPress(false), then OnClick. Returns false (and sends nothing) while touch is off.
	public static bool Tap(GameObject target)
	{
		if (!touchEnabled) return false;
		target.SendMessage("OnPress", true);
		target.SendMessage("OnPress", false);
		target.SendMessage("OnClick", null);
		return true;
	}
}
