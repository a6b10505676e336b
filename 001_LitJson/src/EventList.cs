/*
 * Holds one event's data row and connects it to the player's event ownership in PersonalData
 * through eventKey. The item interfaces expose its cost, whether the player owns it and how to
 * unlock it. thumbnailNotOwn gives the sprite used when the player does not own the event.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EventList : IBuyableItem, IOwnableItem {
	public int eventId;
	public string eventKey;
	public int eventFileNumber;
	public string spriteName;
	public string thumbnail;
	public string eventName;
	public string eventSummary;
	public string description;
	public List<string> story;
	public string evidence;
	public string deadlyListKey;
	public string rareDeadlyListKey;
	public int exp;
	public int cost;
	public int gainDp;
	public bool deadlyFlg;

	public string thumbnailNotOwn {
		// Appends "_off" to the thumbnail name, so "ev01" gives "ev01_off".
		get { return string.Format("{0}_off", thumbnail); }
	}

	public int GetCost() {
		return cost;
	}

	public bool IsOwned() {
		// Ownership is membership of eventKey in the player's event list.
		return PersonalData.playData.myEventList.Contains(eventKey);
	}
	
	public bool Get() {
		return PersonalData.UnlockEvent(eventKey);
	}
}
