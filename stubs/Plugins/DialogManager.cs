// Stands in for the native dialog plugin (DialogManager): a dialog is printed and waits for the host's ok or cancel.
using System;
using System.Collections.Generic;
using UnityEngine;

public class DialogManager
{
	static DialogManager instance;
	public static DialogManager Instance { get { return instance ?? (instance = new DialogManager()); } }

	// Open dialogs; the last opened is on top and answered first.
	readonly List<(string text, Action<bool> callback)> mOpen = new List<(string, Action<bool>)>();

	// Title and message of the dialog on top, null when none is open.
	public string Pending { get { return mOpen.Count > 0 ? mOpen[mOpen.Count - 1].text : null; } }

	public void ShowSelectDialog(string title, string message, Action<bool> callback) { Show(title + "\n" + message, callback, "ok / cancel"); }

	public void ShowSubmitDialog(string title, Action<bool> callback) { Show(title, callback, "ok"); }

	public void ShowSubmitDialog(string title, string message, Action<bool> callback) { Show(title + "\n" + message, callback, "ok"); }

	void Show(string text, Action<bool> callback, string buttons)
	{
		mOpen.Add((text, callback));
		Debug.Log(string.Format("[Dialog] {0} [{1}]", text, buttons));
	}

	// Closes the dialog on top and runs its callback with ok.
	public void Answer(bool ok)
	{
		var dialog = mOpen[mOpen.Count - 1];
		mOpen.RemoveAt(mOpen.Count - 1);
		Debug.Log("[Dialog] " + (ok ? "ok" : "cancel"));
		dialog.callback(ok);
	}
}
