using UnityEngine;

/// <summary>
/// Sends purchases to analytics through the scene's CGoogleAnalytics.
/// </summary>
public class GAManager : SingletonMonoBehaviour<GAManager> {

	const string CATEGORY_PURCHASE = "Purchase";

	[SerializeField]
	private CGoogleAnalytics googleAnalytics;

	public void TrackPurchase (string productId, int price) {
		Debug.Log(string.Format("TrackPurchase: {0} | {1}", productId, price));
		googleAnalytics.analytics.TrackEvent(CATEGORY_PURCHASE, productId, productId, price);
	}
}
