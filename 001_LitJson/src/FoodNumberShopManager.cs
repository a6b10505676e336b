/*
 * Opens the food-number shop: it builds one item per entry in the shared list. It also gives each
 * item a callback that reinitializes every row after an OK click, so all rows show current data.
 */
using UnityEngine;

public class FoodNumberShopManager : BaseShopController {
	
	BaseUIState _menueState;
	public BaseUIState menueState {
		get {
			if(_menueState == null ) {
				_menueState = Menue.RequireMenue(Menue.PowerUp.FoodNumberShop);
			}
			return _menueState;
		}
	}

	void Start ()
	{
		base.Start();
		
		UIPanel panel = transform.parent.GetComponent<UIPanel>();
		// The scroll panel goes ten depth steps above its parent, so it draws on top.
		AdjustDepthScroll ( panel.depth+10 );
		
		ListSetUp();
	}

	protected override void Update ()
	{
		base.Update ();
	}

	private void ListSetUp()
	{
		foreach(FoodNumberList f in PersonalData.commonResources.foodNumberList)
		{
			GameObject g = NGUITools.AddChild(grid.gameObject, Resources.Load("Prefabs/Menue/Template/FoodNumberItem") as GameObject);
			CreateListItem( g, f );
		}
		grid.Reposition();
		scrollView.ResetPosition();
	}

	void ListRedraw()
	{
		// Every grid child is expected to have a FoodNumberShopListItem, since each one is
		// reinitialized without arguments.
		foreach(Transform child in grid.transform)
		{
			child.GetComponent<FoodNumberShopListItem>().Initialize();
		}
	}

	private void CreateListItem(GameObject g, FoodNumberList f)
	{
		FoodNumberShopListItem item = g.GetComponent<FoodNumberShopListItem> ();
		item.Initialize ( f );
		// After an OK click on any one item, the whole list is redrawn.
		item.callbackOnClickOk = ListRedraw;
	}
}
