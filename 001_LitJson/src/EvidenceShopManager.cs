/*
 * Opens the evidence shop: it lifts its scroll panel above the parent panel and fills the grid
 * with one item per evidence entry from the shared resources.
 */
using UnityEngine;

public class EvidenceShopManager : BaseShopController {
	
	BaseUIState _menueState;
	public BaseUIState menueState {
		get {
			// Created on first access and kept for later reads.
			if(_menueState == null ) {
				_menueState = Menue.RequireMenue(Menue.PowerUp.EvidenceShop);
			}
			return _menueState;
		}
	}

	void Start ()
	{
		base.Start();

		UIPanel panel = transform.parent.GetComponent<UIPanel>();
		// Ten depth steps above the parent panel keep the scroll list drawn over it; a parent at
		// depth 5 puts the list at 15.
		AdjustDepthScroll ( panel.depth+10 );

		ListSetUp();
	}

	protected override void Update ()
	{
		base.Update ();
	}

	private void ListSetUp()
	{
		foreach(EvidenceList e in PersonalData.commonResources.evidenceList)
		{
			GameObject g = NGUITools.AddChild(grid.gameObject, Resources.Load("Prefabs/Menue/Template/EvidenceShopItem") as GameObject);
			CreateListItem( g, e );
		}
		// The grid is repositioned once after all items are added, then the scroll view is reset.
		grid.Reposition();
		scrollView.ResetPosition();
	}

	private void CreateListItem(GameObject g, EvidenceList e)
	{
		g.GetComponent<EvidenceShopListItem> ().Initialize ( e );
	}
}
