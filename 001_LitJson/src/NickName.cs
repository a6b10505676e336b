/*
 * A plain nickname record: key, display name, background and the experience it requires.
 */
using UnityEngine;

[System.Serializable]
public class NickName {
	public string nickNamekey;
	public string nickName;
	public string background;
	public int requireExp;
}
