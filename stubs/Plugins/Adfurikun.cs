// Stands in for the Adfurikun ad SDK (AdfurikunUtility, AdfurikunBannerAd): no ad is ever displayed.
using System.Collections.Generic;
using UnityEngine;

public class AdfurikunBannerAd
{
	public enum AndroidTransition { NONE }
}

// Keeps the banner state and counts the asks; interstitial and wall asks answer "not displayed" to their
// target on the next frame, as the SDK calls back later.
public class AdfurikunUtility : MonoBehaviour
{
	public bool BannerShown;
	public int IntersAsks;
	public int WallAsks;

	readonly List<System.Action> mAnswers = new List<System.Action>();

	public void addCustomSizeAd(string appId, float x, float y, float width, float height, AdfurikunBannerAd.AndroidTransition transition, bool show)
	{
		BannerShown = show;
		Debug.Log(string.Format("[Adfurikun] banner {0} at ({1}, {2}, {3}, {4})", show ? "shown" : "hidden", x, y, width, height));
	}

	public void showIntersAd(GameObject target, int index)
	{
		IntersAsks++;
		Debug.Log("[Adfurikun] interstitial " + index + " asked: none to show");
		mAnswers.Add(() => target.SendMessage("AdfurikunIntersAdNotDisplayed", index));
	}

	public void showWallAd(GameObject target)
	{
		WallAsks++;
		Debug.Log("[Adfurikun] wall asked: none to show");
		mAnswers.Add(() => target.SendMessage("AdfurikunWallAdNotDisplayed", null));
	}

	void Update()
	{
		var answers = mAnswers.ToArray();
		mAnswers.Clear();
		foreach (System.Action answer in answers) answer();
	}
}
