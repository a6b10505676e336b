/*
 * The player's record for one deadly technique, matched to DeadlyList by deadlyNameKey. It holds
 * the cleared flag and the clear count.
 */
using UnityEngine;

[System.Serializable]
public class MyDeadlyList {
	public string deadlyNameKey;
	public bool cleared;
	public int clearedNum;
}
