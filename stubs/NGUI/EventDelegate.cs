// Replaces NGUI's EventDelegate: callbacks kept in a list and run in order.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	// Removed from its list by Execute once it has run.
	public bool oneShot;

	Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	// Runs each delegate in order; one that throws is logged and the rest still run, as in NGUI.
	public static void Execute(List<EventDelegate> list)
	{
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			try { del.mCallback(); }
			catch (Exception ex) { Debug.LogError(ex.ToString()); }

			// The callback may have changed the list.
			if (i >= list.Count) break;
			if (list[i] != del) continue;
			if (del.oneShot) list.RemoveAt(i);
			else ++i;
		}
	}

	public static void Set(List<EventDelegate> list, Callback callback) { Set(list, new EventDelegate(callback)); }

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		list.Clear();
		list.Add(del);
	}

	// Adds a new entry unless one already calls the same method on the same target.
	public static void Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
	{
		foreach (EventDelegate del in list)
			if (del.mCallback == callback) return;
		list.Add(new EventDelegate(callback) { oneShot = oneShot });
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot) { Add(list, ev.mCallback, oneShot); }
}
