// Replaces NGUI's UIButton and UIEventTrigger: run their onClick lists when the object gets OnClick.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	// The button whose onClick is running.
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	// SendMessage reaches disabled components too, so a disabled button ignores the click here.
	void OnClick()
	{
		if (!enabled) return;
		current = this;
		EventDelegate.Execute(onClick);
		current = null;
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() { EventDelegate.Execute(onClick); }
}
