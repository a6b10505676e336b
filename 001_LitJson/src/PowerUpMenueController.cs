/*
 * Controls the power-up top menu: it lifts its scroll panel above its parent and opens one of four
 * shops by menu state, with a submit sound. Back and Close both fade to black, destroy the menu
 * while the screen is dark, then fade back in. Destroying the menu closes its state in
 * MenueController.
 */
using UnityEngine;

public class PowerUpMenueController : BaseShopController {
	
	public float fadeTime = 0.3f;

	BaseUIState _menueState;
	public BaseUIState menueState {
		get {
			if(_menueState == null ) {
				// The state is created lazily and kept, so the Close call on destroy gets the same
				// object on every later read.
				_menueState = Menue.RequireMenue(Menue.PowerUp.Top);
			}
			return _menueState;
		}
	}

	void Start ()
	{
		base.Start();

		UIPanel panel = transform.parent.GetComponent<UIPanel>();
		AdjustDepthScroll ( panel.depth+10 );
	}

	protected override void Update ()
	{
		base.Update ();
	}

	/// <summary>
	/// Any destruction, whether from Back or elsewhere, closes this menu's state in
	/// MenueController.
	/// </summary>
	void OnDestroy () {
		base.OnDestroy ();
		MenueController.Instance.Close ( menueState );
	}

	public void OnClickEventShop() {
		AudioManager.Instance.PlaySE ( "se_submit" );
		// The sound plays first, then a newly created EventShop state is opened.
		MenueController.Instance.Open ( Menue.RequireMenue(Menue.PowerUp.EventShop) );
	}
	
	public void OnClickEvidenceShop() {
		AudioManager.Instance.PlaySE ( "se_submit" );
		MenueController.Instance.Open ( Menue.RequireMenue(Menue.PowerUp.EvidenceShop) );
	}
	
	public void OnClickFoodShop() {
		AudioManager.Instance.PlaySE ( "se_submit" );
		MenueController.Instance.Open ( Menue.RequireMenue(Menue.PowerUp.FoodShop) );
	}
	
	public void OnClickFoodNumberShop() {
		AudioManager.Instance.PlaySE ( "se_submit" );
		MenueController.Instance.Open ( Menue.RequireMenue(Menue.PowerUp.FoodNumberShop) );
	}
	
	public void OnClickBack() {
		// The object is destroyed only inside the fade-out callback, so the removal happens while
		// the screen is fully black.
		Fader.Instance.Fade ( false, Color.black, fadeTime, 0f, () => {
			NGUITools.Destroy ( gameObject );
			Fader.Instance.Fade ( true, Color.black, fadeTime, 0f, () => { } );
		});
	}
	
	public void OnClickClose() {
		// Close has the same effect as Back on this screen.
		OnClickBack ();
	}
}
