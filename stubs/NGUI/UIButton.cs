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
		if (current != null || !enabled || !gameObject.activeInHierarchy) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}
