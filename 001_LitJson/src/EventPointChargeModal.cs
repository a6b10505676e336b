/*
 * Shows the charge offer for event points, with its price and a live restore countdown. Both click
 * handlers play a sound and close the modal; the submit handler first starts a purchase whose
 * completion callback opens the event modal.
 */
using UnityEngine;

public class EventPointChargeModal : MonoBehaviour
{
	[SerializeField] private UILabel eventRestoreTimerLabel;
	[SerializeField] private UILabel priceText;

	void OnEnable()
	{
	}

	// Use this for initialization
	void Start ()
	{
		Debug.Log ("EventPointChargeModal初期化");
		PurchaseList purchaseList = PersonalData.commonResources.purchaseList.Find( x => x.purchaseKey == "purchase_01");
		priceText.text = string.Format ("捜査ポイント全回復:¥{0}", purchaseList.price);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(eventRestoreTimerLabel != null)
		{	
			// D2 pads each part to two digits, so 5 minutes and 7 seconds show as 05:07. The text
			// is refreshed every frame while the label is assigned.
			eventRestoreTimerLabel.text = string.Format("{0:D2}:{1:D2}",
				SingletonMonoBehaviour<TimeManager>.Instance.displayMinutes, 
				SingletonMonoBehaviour<TimeManager>.Instance.displaySeconds);
		}
	}

	public void OnClickPurchaseSubmit()
	{
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_submit");

		SingletonMonoBehaviour<GameManager>.Instance.StartPurchaseEventPt(delegate {
			SingletonMonoBehaviour<ModalManager>.Instance.OpenEventModal();
		});

		// The modal closes right away and does not wait for the purchase callback.
		SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("EventPointChargeModal");
	}

	public void OnClickCancel()
	{
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_cancel");

		SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("EventPointChargeModal");
	}
}
