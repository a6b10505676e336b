/*
 * Opens the food shop: it builds one grid item per food entry in the shared resources. It also
 * wires each item's OK callback to reinitialize every row, so purchases show up across the list.
 */
using UnityEngine;

public class FoodShopManager : BaseShopController {
	
	BaseUIState _menueState;
	public BaseUIState menueState {
		get {
			if(_menueState == null ) {
				_menueState = Menue.RequireMenue(Menue.PowerUp.FoodShop);
			}
			return _menueState;
		}
	}

	void Start ()
	{
		base.Start();
		
		UIPanel panel = transform.parent.GetComponent<UIPanel>();
		// The scroll panel is placed ten depth steps above its parent panel, so it draws on top.
		AdjustDepthScroll ( panel.depth+10 );
		
		ListSetUp();
	}

	protected override void Update ()
	{
		base.Update ();
	}

	private void ListSetUp()
	{
		foreach(FoodList f in PersonalData.commonResources.foodList)
		{
			GameObject g = NGUITools.AddChild(grid.gameObject, Resources.Load("Prefabs/Menue/Template/FoodShopItem") as GameObject);
			CreateListItem( g, f );
		}
		grid.Reposition();
		scrollView.ResetPosition();
	}

	void ListRedraw()
	{
		// Each child is expected to carry a FoodShopListItem and is refreshed in place, not
		// rebuilt.
		foreach(Transform child in grid.transform)
		{
			child.GetComponent<FoodShopListItem>().Initialize();
		}
	}

	private void CreateListItem(GameObject g, FoodList f)
	{
		FoodShopListItem item = g.GetComponent<FoodShopListItem> ();
		item.Initialize ( f );
		// An OK click on any single item triggers a refresh of all rows.
		item.callbackOnClickOk = ListRedraw;
	}
}
