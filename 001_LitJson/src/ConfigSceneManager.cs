/*
 * Manages the config menu's four child screens, found by the child names Config, License, Credit
 * and Agreement. Each Open method first calls the inherited OpenMenue and then that screen's
 * BaseUIScene.Initialize, so every opening rebuilds the screen's state. Awake also wires the ads
 * button to AdsManager.ShowListingAds and hides the button while listing ads are pending.
 */
using UnityEngine;

/// <summary>
///  【BaseUIScene】-【コンフィグシーン】-【ライセンス表示シーン】
/// マネージャ                           -【著作権表示シーン】
/// 基本(BaseMenueManager)を継承       -【コンフィグシーン】
/// </summary>
public class ConfigSceneManager : BaseMenueManager {
	
	// 各シーン用のオブジェクト
	GameObject configScene;
	GameObject licenseScene;
	GameObject creditScene;
	GameObject agreementScene;

	public GameObject showAdsBtnSet;
	UIButton showAdsBtn;
	
	protected override void Awake(){
		InitializeGameObjects();
	}
	
	void InitializeGameObjects() {
		// FindChild returns null for a missing name, and then reading .gameObject throws. All four
		// child names must exist under this object.
		configScene = this.gameObject.transform.FindChild("Config").gameObject;
		licenseScene = this.gameObject.transform.FindChild("License").gameObject;
		creditScene = this.gameObject.transform.FindChild("Credit").gameObject;
		agreementScene = this.gameObject.transform.FindChild("Agreement").gameObject;
		
		showAdsBtn = showAdsBtnSet.GetComponent<UIButton>();
		
		// The listener is added in Awake, which runs once per manager instance, so the button gets
		// one ShowListingAds handler.
		EventDelegate.Add(showAdsBtn.onClick, SingletonMonoBehaviour<AdsManager>.Instance.ShowListingAds);
	
		// Hiding the whole button set removes the button while AdsManager reports that listing ads
		// are pending.
		if(SingletonMonoBehaviour<AdsManager>.Instance.isListingAdsPendingMode)
			showAdsBtnSet.SetActive(false);
	}
	
	public void OpenConfigMenue() {
		OpenMenue(configScene);
		// Initialize runs after OpenMenue on every opening, so screens that build content during
		// setup (such as the web view screens) get it again each time.
		configScene.GetComponent<BaseUIScene>().Initialize();
	}
	
	public void OpenLicenseMenue() {
		OpenMenue(licenseScene);
		licenseScene.GetComponent<BaseUIScene>().Initialize();
	}
	
	public void OpenCreditMenue() {
		OpenMenue(creditScene);
		creditScene.GetComponent<BaseUIScene>().Initialize();
	}
	
	public void OpenAgreementMenue() {
		OpenMenue(agreementScene);
		agreementScene.GetComponent<BaseUIScene>().Initialize();
	}
}
