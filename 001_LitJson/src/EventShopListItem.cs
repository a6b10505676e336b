/*
 * Fills one event shop row from an EventList entry and buys it on click; the GameObject name holds
 * eventKey so OnClickOk can find the entry again in the shared list.
 */
using UnityEngine;

public class EventShopListItem : BaseShopListItem {
	public GameObject window;
	public GameObject summary;
	public GameObject reward;
	public GameObject price;
	public GameObject thumbnail;
	
	public void Initialize(EventList e) {
			this.name = e.eventKey;
			summary.GetComponent<UILabel>().text = e.eventName;
			// One decimal place, e.g. exp 2 shows "+2.0件".
			reward.GetComponent<UILabel>().text = string.Format("+{0}件", e.exp.ToString("0.0"));
			if (e.IsOwned ()) {
				thumbnail.GetComponent<UISprite> ().spriteName = e.thumbnail;
				window.GetComponent<UIButton> ().enabled = false;
				price.GetComponent<UILabel> ().text = StringUtils.GetColorStringWithOrange ("入手済み");
			} else {
				thumbnail.GetComponent<UISprite> ().spriteName = e.thumbnailNotOwn;
				price.GetComponent<UILabel>().text = StringUtils.GetColorStringWithYellow(e.cost.ToString()+" DP");
			}
			gameObject.SetActive (true);
	}
	
	public void OnClickOk() {
		string eventKey = gameObject.name;
		EventList item = PersonalData.commonResources.eventList.Find (x => x.eventKey == eventKey);
		SingletonMonoBehaviour<GameManager>.Instance.BuyItem (item, delegate {
			OpenPurchase (
				item.cost
					);
		});
		// 表示変える
		Initialize (item);
		HideButtons ();
	}
}
