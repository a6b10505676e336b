/*
 * Holds one deadly technique's data and works out its survival rates from the player's clear count
 * in PersonalData. The rates come from survivalRateList, indexed by the number of clears and
 * clamped to the last entry. A technique with no player record uses entry 0. Ownership requires a
 * record marked as cleared.
 */
using UnityEngine;

[System.Serializable]
public class DeadlyList : IOwnableItem {
	public int id;
	public string deadlyNameKey;
	public string deadlySummary;
	public string deadlyDescription;
	public float clearBonus;
	public float[] survivalRateList;
	public string thumbnail;

	public float beforeSurvivalRate {
		get{
			int beforeClearedNum = 0;
			MyDeadlyList deadly = PersonalData.playData.myDeadlyList.Find(x => x.deadlyNameKey == this.deadlyNameKey);
			if(deadly != null) {
				// Uses the entry for one clear fewer, clamped to 0 and the last index. With 3
				// rates: clearedNum 0 or 1 gives index 0, 2 gives 1, and 5 gives 2.
				beforeClearedNum = Mathf.Min(Mathf.Max(0, deadly.clearedNum - 1), survivalRateList.Length -1);
			}
			return survivalRateList[beforeClearedNum];
		}
	}
	
	public float survivalRate {
		get{
			int currentClearedNum = 0;
			MyDeadlyList deadly = PersonalData.playData.myDeadlyList.Find(x => x.deadlyNameKey == this.deadlyNameKey);
			if(deadly != null) {
				// With 3 rates, clearedNum 2 gives index 2, and 5 is clamped to 2.
				currentClearedNum = Mathf.Min(deadly.clearedNum, survivalRateList.Length -1);
			}
			return survivalRateList[currentClearedNum];
		}
	}

	public string successRateString {
		get {
			// The % format multiplies by 100, so 0.5 gives "50.0%" and 0.05 gives "05.0%".
			return survivalRate.ToString("00.0%");
		}
	}
	#region Fix
	public bool IsOwned(){
		// Having a record is not enough: it also needs cleared set to true.
		return PersonalData.playData.myDeadlyList.Exists(x => 
			x.deadlyNameKey == this.deadlyNameKey && x.cleared
		);
	}
	
	public bool Get(){
		return PersonalData.UnlockDeadly(deadlyNameKey);
	}
	#endregion Fix
}
