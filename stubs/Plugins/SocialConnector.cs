// Stands in for the SocialConnector share plugin: prints and keeps each share.
using System.Collections.Generic;
using UnityEngine;

public static class SocialConnector
{
	public class Post
	{
		public string text, imagePath;
	}

	// Every share since the start (tests may clear it).
	public static readonly List<Post> Shares = new List<Post>();

	public static void Share(string text, string url, string imagePath = null)
	{
		Shares.Add(new Post { text = text, imagePath = imagePath });
		Debug.Log(string.Format("[Share] {0} | url {1} | image {2}", text, url, imagePath));
	}
}
