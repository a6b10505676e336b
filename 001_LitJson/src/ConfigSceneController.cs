/*
 * Handles the button clicks on the main config screen. Some buttons open sub-screens through the
 * ConfigSceneManager, and others open outside URLs read from Config. The notification button
 * toggles the setting through FelloPushManager and then redraws its switch sprite from
 * PersonalData. Initialize only draws that switch, so the sprite matches the saved setting each
 * time the screen opens.
 */
using UnityEngine;

/// <summary>
///  【BaseUIScene】-【コンフィグシーンマネージャ】-【コンフィグシーン】
/// コンフィグ画面のコントローラ                  -【著作権表示シーン】
/// 追加のボタンはこちらに実装                   -【ライセンス表示シーン】
/// </summary>
public class ConfigSceneController : BaseUIScene {
	public ConfigSceneManager menuScene;
	public GameObject soundSwitchObject;
	public GameObject notificationSwitchObject;
	
	public override void Initialize() {
		DrawNotificationSwitch();
	}
	
	public void OnClickReview() {
		Debug.Log("OnClickReview");
		Utils.OpenReviewPage();
	}
	public void OnClickLicense() {
		Debug.Log("OnClickLicense");	
		menuScene.OpenLicenseMenue();
	}
	
	public void OnClickAgreement() {
		Debug.Log("OnClickAgreement");
		menuScene.OpenAgreementMenue();
	}
	
	public void OnClickCredit() {
		Debug.Log("OnClickAgreement");	
		menuScene.OpenCreditMenue();
	}
	public void OnClickOfficialSite(){
		Application.OpenURL(Config.Get("Url", "Official"));
	}
	
	public void OnClickSupport(){
		// Appends the fixed parameter a=3 and the player's userID to the inquiry base URL. A base
		// X and user ID 42 give X?a=3&id=42.
		Application.OpenURL(string.Format("{0}?a={1}&id={2}",
         Config.Get("Url", "Inquiry"),"3",PersonalData.playData.userID));
	}
	
	public void OnClickSerial(){
		Application.OpenURL(Config.Get("Url", "Serial"));
	}
	
	public void OnClickNotification() {
		SingletonMonoBehaviour<FelloPushManager>.Instance.SwitchConfigNotificationIsEnable();
		// The redraw follows the toggle, so it reads the updated value from PersonalData.
		DrawNotificationSwitch();
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_submit");
	}
	
	void DrawNotificationSwitch() {
		SwitchBtnImage(
			notificationSwitchObject,
			PersonalData.playData.configNotificationIsEnable
		);
	}
	
	/// <summary>
	/// g must carry a UISprite. The sprite name is set to "on" for true and "off" for false.
	/// </summary>
	void SwitchBtnImage(GameObject g,bool isEnable) { // trueならon, falseならoff
		g.GetComponent<UISprite>().spriteName = (isEnable ? "on" : "off");
	}
}
