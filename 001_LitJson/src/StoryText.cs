/*
 * One tagged block of story lines, kept in the order the list holds them.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class StoryText{
	public string tag;
	public List<string> story;
}
