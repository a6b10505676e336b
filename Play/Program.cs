// The start: builds the title scene on the engine stand-in, runs frames at 30 a second of game time
// and reads the host's commands from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Each input line is a command word plus everything after it as one argument. The line is
	/// echoed with "&gt; " before its output, so the output reads as a transcript. The loop stops
	/// when Host.QuitRequested is set or input runs out.
	/// </summary>
	public static void Main()
	{
		Scene.Scenes.Register();
		Application.LoadLevel(Scene.Scenes.Title);
		// One frame runs after the title scene loads, before any command is read.
		Host.Frame();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null) {
			// A count of 2 keeps the rest of the line whole, so "tap UI Root/Start" gives "tap"
			// and "UI Root/Start".
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
			Console.WriteLine("> " + line.Trim());
			switch (words[0]) {
			case "tap":
				Tap(argument);
				break;
			case "wait":
				// The invariant culture makes "wait 0.5" parse the same on any locale. A malformed
				// number throws, and nothing here catches it.
				Host.Run(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "show":
				Show(argument);
				break;
			case "ok":
			case "cancel":
				// Answer gets true for ok and false for cancel, and it is only called while a
				// dialog is pending.
				if (DialogManager.Instance.Pending == null) {
					Console.WriteLine("no dialog is open");
				} else {
					DialogManager.Instance.Answer(words[0] == "ok");
				}
				break;
			case "accel":
				// Three numbers are needed. Fewer make the indexing below throw, and any extras
				// are ignored.
				float[] xyz = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
				Input.acceleration = new Vector3(xyz[0], xyz[1], xyz[2]);
				break;
			case "quit":
				Host.Quit();
				break;
			default:
				Console.WriteLine("commands: tap NAME_OR_PATH, wait SECONDS, show NAME, ok, cancel, accel X Y Z, quit");
				break;
			}
		}
		// quit, Application.Quit or the end of input: the game gets its OnApplicationQuit once.
		Host.Quit();
	}

	/// <summary>
	/// GameObject.Find takes a name or a path. A frame is run only after a tap succeeds, so its
	/// effects are in place before the next command.
	/// </summary>
	static void Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null) {
			Console.WriteLine("nothing active is named " + name);
		} else if (!UICamera.Tap(target)) {
			Console.WriteLine("touch is off");
		} else {
			Host.Frame();
		}
	}

	/// <summary>
	/// All enabled labels with text are printed first, then all enabled sprites that have a sprite
	/// name, whatever their order in the hierarchy.
	/// </summary>
	static void Show(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null) {
			Console.WriteLine("nothing active is named " + name);
			return;
		}
		foreach (UILabel label in target.GetComponentsInChildren<UILabel>()) {
			if (label.enabled && label.text.Length > 0) {
				Console.WriteLine(label.name + ": " + label.text);
			}
		}
		foreach (UISprite sprite in target.GetComponentsInChildren<UISprite>()) {
			if (sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName)) {
				Console.WriteLine(sprite.name + " [" + sprite.spriteName + "]");
			}
		}
	}
}
