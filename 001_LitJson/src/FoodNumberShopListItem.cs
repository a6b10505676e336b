/*
 * Draws one food number level row and buys it on click. The button is enabled only when the entry
 * is not owned and IsNextLv is true; owned rows swap summary and price for dummyText. After a
 * purchase the row redraws itself, then calls back so the controller redraws all rows.
 */
using UnityEngine;

public class FoodNumberShopListItem : BaseShopListItem {
	public GameObject window;
	public GameObject lv;
	public GameObject summary;
	public GameObject price;
	public GameObject dummyText;
	[HideInInspector]
	public FoodNumberList listItem;
	[HideInInspector]
	public System.Action callbackOnClickOk;
	
	public void Initialize() {
		Initialize (listItem);
	}
	
	public void Initialize(FoodNumberList f) {
		listItem = f;
		this.name = f.foodNumberKey;
		// For lv 3 this reads "Lv.3".
		lv.GetComponent<UILabel>().text = string.Format("Lv." + f.lv.ToString());
		summary.GetComponent<UILabel>().text = f.description;
		price.GetComponent<UILabel>().text = StringUtils.GetColorStringWithYellow(f.cost.ToString()+" DP");
		// Reset on every draw so a row that no longer qualifies ends up disabled after a redraw.
		window.GetComponent<UIButton>().enabled = false;
		if (f.IsOwned ()) {
			dummyText.SetActive (true);
			summary.SetActive (false);
			price.SetActive (false);
		} else {
			dummyText.SetActive (false);
			if (f.IsNextLv())  {
				window.GetComponent<UIButton>().enabled = true;
			}
		}
		gameObject.SetActive (true);
	}
	
	public void OnClickOk() {
		string foodNumberKey = gameObject.name;
		FoodNumberList item = PersonalData.commonResources.foodNumberList.Find (x => x.foodNumberKey == foodNumberKey);
		SingletonMonoBehaviour<GameManager>.Instance.BuyItem (item, delegate {
			OpenPurchase (
				item.cost
				);
		});
		// 表示変える
		Initialize (item);
		HideButtons ();
		if(callbackOnClickOk!=null){
			callbackOnClickOk();
		}
	}
}
