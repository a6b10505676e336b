using UnityEngine;

public class EventShopManager : BaseShopController {
	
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
			UnityEngine.GameObject g = NGUITools.AddChild(grid.gameObject, Resources.Load("Prefabs/Menue/Template/EventShopItem") as GameObject);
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

	public void OnClickBack() {
	}
	
	public void OnClickClose() {

	}
}
