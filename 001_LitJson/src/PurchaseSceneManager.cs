/*
 * Finds the Purchase child on Awake; when the menu is opened, it shows that child and rebuilds its
 * list through PurchaseController.Initialize.
 */
using UnityEngine;

public class PurchaseSceneManager : BaseMenueManager {

	private GameObject purchaseScene;

	protected override void Awake () {
        base.Awake ();
		InitializeGameObjects ();
	}

	private void InitializeGameObjects () {
		purchaseScene = gameObject.transform.FindChild ("Purchase").gameObject;
	}

	public void OpenPurchaseMenue () {
		OpenMenue (purchaseScene);
		purchaseScene.GetComponent<PurchaseController> ().Initialize ();
	}
}
