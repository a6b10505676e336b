using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Switches touch by the NGUI UICamera. Each caller holds touch off under its own key (Fader, ads),
/// and touch comes back only once every key is released.
/// </summary>
public class TouchScreenController : SingletonMonoBehaviour<TouchScreenController> {

	private HashSet<string> disableKeys = new HashSet<string>();

	public void TouchScreenDisable (string key) {
		disableKeys.Add(key);
		UpdateTouchScreen();
	}

	public void TouchScreenEnable (string key) {
		disableKeys.Remove(key);
		UpdateTouchScreen();
	}

	void UpdateTouchScreen () {
		FindObjectOfType<UICamera>().enabled = (disableKeys.Count == 0);
	}
}
