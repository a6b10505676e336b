/*
 * Fills one evidence shop row and buys it on click; the GameObject name holds evidenceNameKey so
 * OnClickOk can look the entry up in the shared list and redraw the row afterwards.
 */
using UnityEngine;

public class EvidenceShopListItem : BaseShopListItem {
	public GameObject window;
	public GameObject summary;
	public GameObject price;
	public GameObject thumbnail;
	
	public void Initialize(EvidenceList e) {
			this.name = e.evidenceNameKey;
			// Name on the first line, description below it.
			summary.GetComponent<UILabel>().text = e.evidenceName + "\n" +  e.description;
			if (e.IsOwned ()) {
				thumbnail.GetComponent<UISprite> ().spriteName = e.spriteName;
				// Owned rows get a disabled button and an orange 入手済み label instead of a price.
				window.GetComponent<UIButton> ().enabled = false;
				price.GetComponent<UILabel> ().text = StringUtils.GetColorStringWithOrange ("入手済み");
			} else {
				thumbnail.GetComponent<UISprite> ().spriteName = e.spriteNameNotOwn;
				price.GetComponent<UILabel>().text = StringUtils.GetColorStringWithYellow(e.cost.ToString()+" DP");
			}
			gameObject.SetActive (true);
	}
	
	public void OnClickOk() {
		string evidenceNameKey = gameObject.name;
		EvidenceList item = PersonalData.commonResources.evidenceList.Find (x => x.evidenceNameKey == evidenceNameKey);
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
