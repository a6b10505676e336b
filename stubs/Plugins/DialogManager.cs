// Stands in for the native dialog plugin (DialogManager): a dialog is printed and waits for the host's ok or cancel.
using System;
using System.Collections.Generic;
using UnityEngine;

public class DialogManager
{
	class Dialog
	{
		public string text;
		public Action<bool> callback;
	}

	static DialogManager instance;
	public static DialogManager Instance { get { return instance ?? (instance = new DialogManager()); } }

	// Open dialogs; the last opened is on top and answered first.
	readonly List<Dialog> mOpen = new List<Dialog>();

	// Every dialog shown (title, a new line, message).
	public readonly List<string> Shown = new List<string>();

	// Title and message of the dialog on top, null when none is open.
	public string Pending { get { return mOpen.Count > 0 ? mOpen[mOpen.Count - 1].text : null; } }

	public void ShowSelectDialog(string title, string message, Action<bool> callback) { Show(title, message, callback, "ok / cancel"); }

	public void ShowSubmitDialog(string title, Action<bool> callback) { Show(title, null, callback, "ok"); }

	public void ShowSubmitDialog(string title, string message, Action<bool> callback) { Show(title, message, callback, "ok"); }

	void Show(string title, string message, Action<bool> callback, string buttons)
	{
		string text = message == null ? title : title + "\n" + message;
		mOpen.Add(new Dialog { text = text, callback = callback });
		Shown.Add(text);
		Debug.Log(string.Format("[Dialog] {0} [{1}]", text, buttons));
	}

	// Closes the dialog on top and runs its callback with ok.
	public void Answer(bool ok)
	{
		if (mOpen.Count == 0)
		{
			Debug.Log("[Dialog] none open");
			return;
		}
		Dialog dialog = mOpen[mOpen.Count - 1];
		mOpen.RemoveAt(mOpen.Count - 1);
		Debug.Log("[Dialog] " + (ok ? "ok" : "cancel"));
		if (dialog.callback != null) dialog.callback(ok);
	}

	// Tests: forgets every dialog.
	public static void Reset() { instance = null; }
}
