/*
 * Holds one level of the food count upgrade. Ownership depends on the player's foodNumberLv rather
 * than on a key list, so levels count as owned cumulatively. IsNextLv marks only the level
 * directly above the current one.
 */
using UnityEngine;

[System.Serializable]
public class FoodNumberList : IBuyableItem, IOwnableItem {
	public int id;
	public int lv;
	public string foodNumberKey;
	public int number;	
	public int cost;

	public string description {
		get { return string.Format("メシの数が{0}個になる", number.ToString()); }
	}

	public int GetCost() {
		return cost;
	}

	public bool IsOwned() {
		// With foodNumberLv 3, levels 1 to 3 count as owned.
		return (PersonalData.playData.foodNumberLv >= lv);
	}
	
	public bool Get() {
		return PersonalData.UnlockFoodNumber(foodNumberKey);
	}
	
	public bool IsNextLv() {
		// With foodNumberLv 2, only lv 3 is the next level.
		return (PersonalData.playData.foodNumberLv + 1 == lv);
	}
}
