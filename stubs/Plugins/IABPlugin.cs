// Stands in for the Android billing plugin jp.co.rendarel.iab.IABPlugin: answers unpaid unless a test set it paid.
using System;
using System.Collections;
using System.Collections.Generic;
using Conversion;
using UnityEngine;

// Reached through new AndroidJavaClass("jp.co.rendarel.iab.IABPlugin") once the scene registers Instance.
// Answers go, as the plugin's do, to the object named "NativeBindingObject" (PurchaseManager), on the next frame:
// the plugin answers later, from the Java side.
public class IABPlugin : AndroidJavaObject
{
	public const string ClassName = "jp.co.rendarel.iab.IABPlugin";
	public static readonly IABPlugin Instance = new IABPlugin();

	static bool paid;

	// Tests only: true makes purchases succeed with a receipt; nothing else switches it.
	public static void SetPaid(bool value) { paid = value; }

	// Product ids asked for.
	public readonly List<string> Purchases = new List<string>();

	int orders;

	// getInstance, the one static call.
	public override T CallStatic<T>(string method, params object[] args) { return (T)(object)this; }

	public override void Call(string method, params object[] args)
	{
		switch (method)
		{
			case "init":
				Debug.Log("[IAB] init (debug " + args[0] + ")");
				break;
			case "purchaseProduct":
				Purchase((string)args[0], (string)args[1]);
				break;
			case "consumeProduct":
				Debug.Log("[IAB] consumed " + args[0]);
				break;
		}
	}

	void Purchase(string productId, string payload)
	{
		Purchases.Add(productId);
		GameObject receiver = GameObject.Find("NativeBindingObject");
		receiver.GetComponent<MonoBehaviour>().StartCoroutine(Answer(receiver, productId, payload));
	}

	IEnumerator Answer(GameObject receiver, string productId, string payload)
	{
		yield return null;
		if (!paid)
		{
			Debug.Log("[IAB] purchase " + productId + ": not paid");
			receiver.SendMessage("StoreKitManager_CallBack_Error", "購入がキャンセルされました。");
			yield break;
		}
		orders++;
		// The form Binding.Purchase reads: the purchase data as a JSON string, and its signature.
		var info = new Dictionary<string, object> {
			{ "orderId", "GPA.0000-0000-" + orders },
			{ "packageName", "jp.example.game" },
			{ "productId", productId },
			{ "purchaseTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() },
			{ "purchaseState", 0 },
			{ "developerPayload", payload },
			{ "purchaseToken", "token-" + orders },
		};
		string receipt = Json.Encode(new Dictionary<string, object> {
			{ "purchaseInfo", Json.Encode(info) },
			{ "signature", "stand-in-signature-" + orders },
		});
		Debug.Log("[IAB] purchase " + productId + ": paid, receipt " + receipt);
		receiver.SendMessage("StoreKitManager_CallBack_Success", receipt);
	}
}
