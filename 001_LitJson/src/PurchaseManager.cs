/*
 * Runs in-app purchases through a native Binding layer and grants their rewards after server
 * verification. Purchase checks connectivity and passes the product to Binding.StartPurchase, and
 * the store result comes back through the public StoreKitManager_CallBack methods. On success the
 * receipt is stored in PlayerPrefs, ItemBuy posts it to the server, and ProvideItem grants
 * currency or event time. ResumePurchase resends a stored receipt left over from an unfinished
 * run. isTriggered blocks a second purchase while one is running, and every path ends in
 * FinishPurchase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

public class PurchaseManager : SingletonDontDestroyOnLoadMonoBehaviour<PurchaseManager> {

    public delegate void OnFinished ();

    private string defaultName;
    private string productID;

    /// <summary>
    /// A one-shot completion hook: FinishPurchase calls it and then resets it to an empty delegate,
    /// so callers must assign it again for each purchase.
    /// </summary>
    public OnFinished onFinished = () => {};

    private bool isTriggered;

    private PrefSys p = new PrefSys();

    protected void Start () 
    {
        InitPurchase ();
    }

	void ReplaceName() {
		defaultName = gameObject.name;
		// The object is renamed before BindPurchase runs, so it carries this fixed name while the
		// binding is set up.
		gameObject.name = "NativeBindingObject";
		Debug.Log ("Replace "+defaultName+" to "+gameObject.name);
	}
	
	public void InitPurchase() {
		Debug.Log ("InitPurchase");
		ReplaceName ();

		Binding.BindPurchase ();
	}

    public void Purchase(string productID) 
    {
		StartCoroutine (StartPurchase (productID));
    }

	private IEnumerator StartPurchase(string productID) {
		// A second tap while a purchase is in progress is ignored; only FinishPurchase clears this
		// flag.
		if (isTriggered) {
			yield break;
		}
        isTriggered = true;

        SingletonMonoBehaviour<GameManager>.Instance.Mask (true, "通信中...\nアプリを終了しないでください");
        ShowIndicator ();

		yield return StartCoroutine(InternetChecker.Instance.CheckInternetReech());
		var isReech = InternetChecker.Instance.lastCheck;

		Debug.Log ("isReech:"+isReech);

		if (!isReech) {
            Utils.ShowSubmitDialog ("ネットワーク接続不可", "端末がネットワークに接続できません。通信環境の良いところでお試しください。");
            FinishPurchase();
			yield break;
		}

        // The coroutine ends here with isTriggered still set; the store result arrives later
        // through the callback methods, which finish the purchase.
        Binding.StartPurchase (productID);
	}

    public string GetMD5String(string source) {
        source += "YOUR_HASH_SALT";

        MD5 md5 = MD5.Create();
        byte[] bs = Encoding.UTF8.GetBytes(source);
        byte[] hs = md5.ComputeHash( bs );
        var builder = new StringBuilder();
        // Each hash byte becomes two lowercase hex digits, so the result is always 32 characters
        // long.
        foreach( var b in hs ) builder.Append( b.ToString( "x2" ) );
        return builder.ToString();
    }

    public void ResumePurchase() {
        var data = p.getstring (p.coinReceipt, string.Empty);

        // An empty string means no receipt is waiting, so the purchase state is simply closed.
        if (data != string.Empty) {
            isTriggered = true;

            SingletonMonoBehaviour<GameManager>.Instance.Mask (true, "通信中...\n少々お待ちください");
            ShowIndicator ();

            var param = new Dictionary<string,string>();
            param["receipt_data"] = data;
            param["receipt_hash"] = GetMD5String(data);

            StartCoroutine (ItemBuy (param));
        } else {
            FinishPurchase ();
        }
    }

    private IEnumerator ItemBuy(Dictionary<string, string> setHash) {
        // 消費トライを 3 回行い何も結果が引き出せなかったら履歴なしと判定する
        ResponseShopPaymentData res = null;

        // Makes up to three posts; res stays null when a request fails, and the loop stops at the
        // first response.
        for (var i = 0; i < 3; i++) {
            Binding.Log ("CheckReceipt No." + (i + 1));
            yield return StartCoroutine (SingletonMonoBehaviour<NetworkManager>.Instance.PostShopPayment (
                setHash ["receipt_data"],
                _res => {
                    res = _res;
                },
                () => {
                    Debug.LogError ("Receipt Check Error !! Http Failed");
                }));

            if (res != null) break;
        }

        // After three failures the stored receipt is kept, so ResumePurchase can try it again
        // later.
        if (res == null) {
            FinishPurchase();
            Utils.ShowSubmitDialog("受け取り失敗", "受け取りに失敗しました。");
            yield break;
        }

        ProvideItem (res);
        FinishPurchase ();

        yield return 0;
    }

    private void ProvideItem(ResponseShopPaymentData res) {
        // The stored receipt is deleted only on success or on a status marked as deletable; any
        // other status keeps it for a later resume.
        var state = PurchaseUtils.ParseToPaymentResponseStatus (res.status);

        // 成功だったら
        if (PurchaseUtils.IsSuccess (state)) {
            var list = PersonalData.commonResources.purchaseList.Find (x => x.productId == res.product_id);

            // DEKA_PT packs add list.value to DP, while EVENT_PT packs restore that amount of
            // event time.
            if (list.type == PurchaseItemType.DEKA_PT) {
                SingletonMonoBehaviour<GameManager>.Instance.DPUpdate (list.value);
            } else if (list.type == PurchaseItemType.EVENT_PT) {
                PersonalData.RestoreEventTime (list.value);
            }

            p.delete (p.coinReceipt);
			Utils.ShowSubmitDialog ("購入完了", list.SuccessMessage);
            SingletonMonoBehaviour<GAManager>.Instance.TrackPurchase (list.productId, list.price);
        } else if (PurchaseUtils.IsErrorDeletableReceipt (state)) {
            p.delete (p.coinReceipt);
			Utils.ShowSubmitDialog ("受け取り失敗", "すでに受け取り済みの可能性があります");
        } else {
			Utils.ShowSubmitDialog ("受け取り失敗", "受け取りに失敗しました。");
        }
    }

    private void FinishPurchase()
    {
        // Releases the guard, lifts the mask and indicator, and then fires and clears the
        // completion hook.
        isTriggered = false;

		SingletonMonoBehaviour<GameManager>.Instance.Mask (false, null);
		HideIndicator ();

        onFinished();
        onFinished = () => {};
    }

    public void StoreKitManager_CallBack_Error(string errorMessage) {
        FinishPurchase ();

		Utils.ShowSubmitDialog ("購入キャンセル", errorMessage);
    }

    public void StoreKitManager_CallBack_Success(string receiptString) {
        if (receiptString != null) {
            var param = new Dictionary<string,string>();
            param["receipt_data"] = receiptString;
            param["receipt_hash"] = GetMD5String(receiptString);

            // レシートの再チェック用に、端末にデータを保存しておく
            p.putstring (p.coinReceipt, receiptString);
                
            // 購入成功 の通知を bindingに送る
            Binding.OnPurchaseSucceed(receiptString, productID);
            StartCoroutine(ItemBuy(param));
        }
    }

    public void StoreKitManager_CallBack_Resume(string receiptString) {
        StoreKitManager_CallBack_Success (receiptString);
    }

    void ShowIndicator()
    {
        StartCoroutine (Utils.Loading ());
    }

    void HideIndicator()
    {
        Utils.StopIndicator ();
    }
}
