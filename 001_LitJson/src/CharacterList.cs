/*
 * Holds one character's data row and reports whether the player owns it or can unlock it. The
 * characters keyed "Boss" and "PoliceWoman" are treated as always owned and can never be unlocked.
 * Every other character is checked against and unlocked through PersonalData by nickNamekey.
 */
using UnityEngine;

[System.Serializable]
public class CharacterList : IOwnableItem {
	public int id;
	public int lv;
	public string nickNamekey;
	public string nickName;
	public string description;
	public string background;
	public string animatorName;
	public string faceIcon;
	public int requireExp;
	public int rewardDP;
	public int deadlyDP;
	public string thumbnail;
	public string fullImage;
	public bool evolutionFlg;
	public string albumImage;
	#region Fix
	/// <summary>
	/// キャラが特定のキャラか調べる。
	/// </summary>
	/// <returns><c>true</c> if this instance is extra; otherwise, <c>false</c>.</returns>
	public bool IsExtra(){
		if(nickNamekey == "Boss" || nickNamekey == "PoliceWoman"){
			return true;
		}else{	
			return false;
		}		
	}
	
	public bool IsOwned(){
		if(IsExtra())	return true;
		// Ownership is membership of nickNamekey in the player's unlocked nickname list.
		return PersonalData.playData.myNickNameList.Contains(nickNamekey);
	}
	
	public bool Get(){
		// Extras return false without calling PersonalData, so they are never added to the
		// unlocked list.
		if(IsExtra()) return false;
		return PersonalData.UnlockNickName(nickNamekey);
	}
	#endregion Fix
}
