/*
 * Links a character key to its ordered chain of evolution keys. The First and Last properties
 * return the two ends of the chain and throw InvalidOperationException if the array is empty.
 */
using UnityEngine;
using System.Linq;

[System.Serializable]
public class EvolutionList {
	public int id;
	public string nickNameKey;
	public string[] evolutionNameKey;
	
	public string evolution_First {
		get{return evolutionNameKey.First();}
	}
	
	public string evolution_Last {
		get{return evolutionNameKey.Last();}
	}
}
