// Stands in for the FelloPush local notification SDK: keeps what is scheduled, by tag.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FelloPush : MonoBehaviour
{
	public class Notification
	{
		public string message;
		public DateTime date;
	}

	public bool NotificationsEnabled = true;
	// Scheduled notifications by tag; a later one with the same tag replaces the earlier.
	public readonly Dictionary<string, Notification> Scheduled = new Dictionary<string, Notification>();

	public void SetNotificationsEnabled(bool enabled)
	{
		NotificationsEnabled = enabled;
		Debug.Log("[FelloPush] notifications " + (enabled ? "on" : "off"));
	}

	public void ScheduleLocalNotification(string message, DateTime date, string tag)
	{
		Scheduled[tag] = new Notification { message = message, date = date };
		Debug.Log(string.Format("[FelloPush] scheduled {0} at {1:u}: {2}", tag, date, message));
	}

	public void CancelLocalNotification(string tag)
	{
		if (Scheduled.Remove(tag)) Debug.Log("[FelloPush] cancelled " + tag);
	}
}
