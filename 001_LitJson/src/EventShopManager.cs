using UnityEngine;

public class EventShopManager : BaseShopController {
	
	public float fadeTime = 0.3f;

	BaseUIState _menueState;
	public BaseUIState menueState {
		get {
			if(_menueState == null ) {
				_menueState = Menue.RequireMenue(Menue.PowerUp.EventShop);
			}
			return _menueState;
		}
	}

	void Start ()
	{
		base.Start();

		UIPanel panel = transform.parent.GetComponent<UIPanel>();
		// The scroll panel goes 10 depth above the parent panel so the list draws on top of the
		// shop.
		AdjustDepthScroll ( panel.depth+10 );

		ListSetUp();
	}

	protected override void Update ()
	{
		base.Update ();
	}

	private void ListSetUp()
	{
		// One row is created per event entry, in list order. An empty list leaves the grid empty.
		foreach(EventList e in PersonalData.commonResources.eventList)
		{
			GameObject g = NGUITools.AddChild(grid.gameObject, Resources.Load("Prefabs/Menue/Template/EventShopItem") as GameObject);
			CreateListItem( g, e );
		}
		// Layout and the scroll reset run once, after every row exists.
		grid.Reposition();
		scrollView.ResetPosition();
	}

	private void CreateListItem(GameObject g, EventList e)
	{
		g.GetComponent<EventShopListItem> ().Initialize ( e );
	}

	protected override void OnDestroy () {
		base.OnDestroy ();
		// However the shop goes, its state is closed in MenueController, as the top's is.
		MenueController.Instance.Close ( menueState );
	}

	public void OnClickBack() {
		// As the top's Back: fades to black, destroys the shop while the screen is hidden, then fades back in.
		Fader.Instance.Fade ( false, Color.black, fadeTime, 0f, () => {
			NGUITools.Destroy ( gameObject );
			Fader.Instance.Fade ( true, Color.black, fadeTime, 0f, () => { } );
		});
	}
	
	public void OnClickClose() {
		// The top under the shop closes with it, so no power-up menu stays open.
		MenueController.Instance.Open ( Menue.RequireMenue(Menue.PowerUp.Top) ).GetComponent<PowerUpMenueController> ().OnClickClose ();
		OnClickBack ();
	}
}
