/*
 * Shows one purchasable currency pack, with its amount and store price string, and starts the
 * store purchase for it when tapped.
 */
using UnityEngine;

public class PurchaseListItem : BaseUIParts {

    public GameObject window;
    public GameObject summary;
    public GameObject price;

    public void Initialize(PurchaseList p) {
        // The purchase key is kept in the object name; OnClickOk finds the entry in purchaseList
        // by that name and passes its productId to GameManager.
        gameObject.name = p.purchaseKey;

        summary.GetComponent<UILabel> ().text   = p.value.ToString() + " DP";
        price.GetComponent<UILabel>().text      = string.Format("[ffcb00]{0}[-]", p.priceString);

        gameObject.SetActive (true);
    }

    public void OnClickOk() {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("se_submit");

        var purchaseKey = gameObject.name;
        PurchaseList item = PersonalData.commonResources.purchaseList.Find((x)=>x.purchaseKey == purchaseKey);

        Debug.Log (item.productId + "を購入します");
        SingletonMonoBehaviour<GameManager>.Instance.StartPurchase (item.productId);
    }
}
