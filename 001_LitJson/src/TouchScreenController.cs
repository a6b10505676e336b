using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Switches touch by the NGUI UICamera. Each caller holds touch off under its own key (Fader, ads),
/// and touch comes back only once every key is released.
/// </summary>
public class TouchScreenController : SingletonMonoBehaviour<TouchScreenController> {

	[SerializeField]
	private UICamera uiCamera;

	private HashSet<string> disableKeys = new HashSet<string>();

	UICamera touchCamera {
		get {
			// シーンで設定されていなければ探す
			if (uiCamera == null) {
				uiCamera = FindObjectOfType<UICamera>();
			}
			return uiCamera;
		}
	}

	public void TouchScreenDisable (string key) {
		disableKeys.Add(key);
		UpdateTouchScreen();
	}

	public void TouchScreenEnable (string key) {
		disableKeys.Remove(key);
		UpdateTouchScreen();
	}

	void UpdateTouchScreen () {
		touchCamera.enabled = (disableKeys.Count == 0);
	}
}
