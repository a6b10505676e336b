/*
 * One drama story entry: the character key, a sprite name, and its story text blocks in list
 * order.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DramaStory  {	
	public int id;
	public string nickNameKey;
	public string spriteName;
	public List<StoryText> storyText;
}
