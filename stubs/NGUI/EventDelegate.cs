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

	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	// Two delegates are equal when they call the same method on the same target.
	public override bool Equals(object obj)
	{
		if (obj == null) return mCallback == null;
		if (obj is Callback) return Equals(mCallback, (Callback)obj);
		EventDelegate other = obj as EventDelegate;
		return other != null && Equals(mCallback, other.mCallback);
	}

	public override int GetHashCode() { return mCallback != null ? mCallback.GetHashCode() : 0; }

	// Runs each delegate in order; one that throws is logged and the rest still run, as in NGUI.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				try { del.Execute(); }
				catch (Exception ex) { Debug.LogError(ex.ToString()); }

				// The callback may have changed the list.
				if (i >= list.Count) break;
				if (list[i] != del) continue;
				if (del.oneShot)
				{
					list.RemoveAt(i);
					continue;
				}
			}
			++i;
		}
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	// Adds a new entry unless one already calls the same method; returns the entry in the list.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (EventDelegate del in list)
			if (del != null && del.Equals(callback)) return del;
		EventDelegate ed = new EventDelegate(callback);
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot) { Add(list, ev.mCallback, oneShot); }
}
