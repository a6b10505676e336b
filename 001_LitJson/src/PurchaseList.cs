/*
 * Holds one purchasable product. The value, price and productId properties read only the Android
 * fields, and the iOS fields are not read by them. SuccessMessage builds the thank-you text for
 * each product type from that value.
 */
using UnityEngine;

[System.Serializable]
public class PurchaseList {
	public int id;
	public string purchaseKey;
	public string productIdForIOS;
	public string productIdForAndroid;
	public PurchaseItemType type;
	public int valueForIOS;
	public int priceForIOS;
	public int valueForAndroid;
	public int priceForAndroid;

	public int value {
		get { return valueForAndroid; }
	}

	public int price {
		get { return priceForAndroid; }
	}

	public string productId {
		get { return productIdForAndroid; }
	}

	public string priceString {
		get{
			// Prefixes the price with a yen sign, so 120 gives "￥120".
			return "￥" + price.ToString();
		}
	}

	public string SuccessMessage {
		get {
			// Product types other than DEKA_PT and EVENT_PT return an empty message.
			string ret = string.Empty;
			switch(type) {
			case PurchaseItemType.DEKA_PT:
				ret = string.Format("「DP(デカポイント) {0}」のご購入が完了しました。\nありがとうございます。", value);
				break;
			case PurchaseItemType.EVENT_PT:
				ret = string.Format("「捜査ポイント全回復」のご購入が完了しました。\nありがとうございます。");
				break;
			}
			return ret;
		}
	}
}
