/*
 * Holds one food item's data and connects it to PersonalData through foodNameKey for cost,
 * ownership and unlocking. IsBuyable limits purchases to food at most one level above the player's
 * food level.
 */
using UnityEngine;

[System.Serializable]
public class FoodList : IBuyableItem, IOwnableItem {
	public int id;
	public int level;
	public string foodNameKey;
	public string foodName;
	public string description;
	public string thumbnail;
	public int exp;	
	public int cost;	
	
	public string thumbnailNotOwn {
		// Appends "_off" to the thumbnail name for the unowned look.
		get { return string.Format("{0}_off", thumbnail); }
	}

	public int GetCost() {
		return cost;
	}

	public bool IsOwned() {
		return PersonalData.playData.myFoodList.Contains(foodNameKey);
	}
	
	public bool Get() {
		return PersonalData.UnlockFood(foodNameKey);
	}
	
	public bool IsBuyable() {
		// With foodLv 2, food of levels 1 to 3 is buyable and level 4 is not.
		return (level <= PersonalData.playData.foodLv + 1);
	}
}
