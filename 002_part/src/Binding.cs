/*
 * Bridges a Unity game to an Android in-app billing Java plugin through one static plugin instance
 * shared by every method. BindPurchase must run first to fetch that instance and call its init;
 * StartPurchase and PurchaseConsume do nothing while it is null. Purchase callbacks hand back a
 * JSON string, which the nested Purchase class parses before its inner purchase JSON is sent back
 * to the plugin to consume.
 */
using UnityEngine;
using System.Collections;
using Conversion;

public class Binding
{
	static private System.Collections.Generic.Dictionary<string, Purchase> purchases;

	/// <summary>
	/// Parses two levels of JSON: the outer object holds "purchaseInfo", itself a JSON string, and
	/// "signature", and the fields below come from decoding that inner string a second time.
	/// </summary>
	class Purchase {
        private string mOriginalJson;    //!<購入情報のjson文字列
		private string mSignature;

        //jsonから取得したパラメータ
		private string mOrderId;
		private string mPackageName;
		private string mSku;
		private long mPurchaseTime;
        private int mPurchaseState;
		private string mDeveloperPayload;
		private string mToken;

		public Purchase(string jsonPurchase) {
			var jsonPurchaseResutl = Json.Decode (jsonPurchase) as System.Collections.Generic.Dictionary<string, object>;
			Hashtable hashtable = new Hashtable (jsonPurchaseResutl);
			// The inner string is kept exactly as received, because PurchaseConsume passes it back
			// to the plugin.
			mOriginalJson = System.Convert.ToString (hashtable ["purchaseInfo"]);
			mSignature = System.Convert.ToString (hashtable ["signature"]);

			// mOriginalJson jsonデータを変換
			var jsonOriginalResult = Json.Decode (mOriginalJson) as System.Collections.Generic.Dictionary<string, object>;
			hashtable = new Hashtable (jsonOriginalResult);

			// mOriginalJson
			mOrderId = System.Convert.ToString (hashtable ["orderId"]);
			mPackageName = System.Convert.ToString (hashtable ["packageName"]);
			mSku = System.Convert.ToString (hashtable ["productId"]);
			// A missing key yields null from the Hashtable, which Convert turns into 0 here and
			// into an empty string for the string fields.
			mPurchaseTime = System.Convert.ToInt64 (hashtable ["purchaseTime"]);
            mPurchaseState = System.Convert.ToInt32(hashtable ["purchaseState"]);
			mDeveloperPayload = System.Convert.ToString (hashtable ["developerPayload"]);

			// Prefers "token" and falls back to "purchaseToken"; if neither key exists the token
			// becomes an empty string.
			if (hashtable.ContainsKey ("token")) {
				mToken = System.Convert.ToString (hashtable ["token"]);
			} else {
				mToken = System.Convert.ToString (hashtable ["purchaseToken"]);
			}
		}

		public string getOrderId() 
		{
			return mOrderId;
		}

		public string getPackageName() 
		{
			return mPackageName;
		}

		public string getSku() 
		{
			return mSku;
		}

		public long getPurchaseTime() 
		{
			return mPurchaseTime;
		}

        public int getPurchaseState() 
		{
			return mPurchaseState;
		}

		public string getDeveloperPayload() 
		{
			return mDeveloperPayload;
		}

		public string getToken() 
		{
			return mToken;
		}

		public string getOriginalJson() 
		{
			return mOriginalJson;
		}

		public string getSignature() 
		{
			return mSignature;
		}
	}

	static private AndroidJavaObject iab = null;
	
	public static void BindPurchase()
	{
		Debug.Log ("::BindPurchase()");
		// Repeat calls only re-run init with the debug-build flag and skip the class lookup.
		if (iab != null) {
			iab.Call ("init",UnityEngine.Debug.isDebugBuild );
			return;
		}

		var plugin = new AndroidJavaClass("jp.co.rendarel.iab.IABPlugin");
		if (plugin == null) {
			Debug.Log ("BindingStart Error pluginClass null");
			return;
		}

		iab = plugin.CallStatic<AndroidJavaObject> ("getInstance");
		if (iab == null) {
			Debug.Log ("BindingStart Error iab null");
			return;
		}
        if (purchases == null) {
            purchases =
                new System.Collections.Generic.Dictionary<string, Purchase>();
        }
		iab.Call ("init",UnityEngine.Debug.isDebugBuild );
	}

	public static void UnbindPurchase()
	{
		Debug.Log ("::UnbindPurchase()");
	}
	
	public static bool StartPurchase(string productId)
	{
		Debug.Log ("::StartPurchase()");
		Debug.Log ("ProductID:" + productId);

		if (iab == null) {
			return false;
		}

		// The id is lowercased, so "Gem_100" is sent as "gem_100", with an empty string as the
		// second argument.
		Debug.Log ("purchaseProduct: " + productId.ToLower ());
		string string_input = string.Empty;
		iab.Call ("purchaseProduct", productId.ToLower (), string_input);

		// True only means the request reached the plugin, not that the purchase finished.
		return true;
	}

	public static void OnPurchaseSucceed(string jsonPurchase,string productId)
	{
		Debug.Log ("::OnPurchaseSucceed()");

		// The success path and the error path both end in the same consume step.
		PurchaseConsume (jsonPurchase);
	}

	public static void OnPurchaseError(string jsonPurchase)
	{
		Debug.Log ("::OnPurchaseError()");
		PurchaseConsume (jsonPurchase);
	}

	public static void PurchaseConsume(string jsonPurchase)
	{

        Debug.Log("PurchaseConsume");

        if (iab != null)
        {
			var purchase = new Purchase (jsonPurchase);
		iab.Call ("consumeProduct",purchase.getOriginalJson() );
        }
    }

    public static void Log(string message){
        Debug.Log(message);
    }

}
