// Stands in for the Google Analytics for apps client: prints and keeps each tracked event.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsForApps
{
	public class Hit
	{
		public string category, action, label;
		public int value;
	}

	// Every event tracked since the start (tests may clear it).
	public static readonly List<Hit> Tracked = new List<Hit>();

	public GoogleAnalyticsForApps(string profileId, string appName, string appVersion, MonoBehaviour owner)
	{
		Debug.Log(string.Format("[Analytics] connected {0} {1} {2}", profileId, appName, appVersion));
	}

	public void TrackEvent(string category, string action, string label, int value)
	{
		Tracked.Add(new Hit { category = category, action = action, label = label, value = value });
		Debug.Log(string.Format("[Analytics] event {0} / {1} / {2} / {3}", category, action, label, value));
	}
}
