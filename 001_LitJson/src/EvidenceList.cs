/*
 * Holds one evidence item's data and connects it to PersonalData through evidenceNameKey for cost,
 * ownership and unlocking. spriteNameNotOwn appends "_off" to the sprite name for the unowned
 * look.
 */
using UnityEngine;

[System.Serializable]
public class EvidenceList : IBuyableItem, IOwnableItem {
	public int id;
	public string evidenceNameKey;
	public string evidenceName;
	public string description;
	public string spriteName;
	public int cost;

	public string spriteNameNotOwn {
		get { return string.Format("{0}_off", spriteName); }
	}

	public int GetCost() {
		return cost;
	}

	public bool IsOwned() {
		// Ownership is membership of evidenceNameKey in the player's evidence list.
		return PersonalData.playData.myEvidenceList.Contains(evidenceNameKey);
	}
	
	public bool Get() {
		return PersonalData.UnlockEvidence(evidenceNameKey);
	}
}
