/*
 * Builds the evidence shop page: DrawPage refreshes DP, then clears the grid and adds one
 * itemTemplate copy per shared evidence entry, each filled by its EvidenceShopListItem.
 */
using UnityEngine;

public class EvidenceShopController : BasePowerUpSceneController {
	public PowerUpSceneManager menuScene;
	public GameObject itemTemplate;
	public GameObject scrollView;
	public GameObject grid;
	
	//++++++++++++++++++++
	// method
	//++++++++++++++++++++
	
	public void DrawPage(){
		DrawCurrentDP();
		ListSetUp ();
		scrollViewToTop = scrollView.GetComponent<UIScrollView> ();
	}
	
	// リストを空に
	private void ClearList(){
		foreach (Transform child in grid.transform) {
			GameObject.Destroy (child.gameObject);
		}
	}
	
	// リストを作る
	private void ListSetUp() {
		ClearList ();
		foreach (EvidenceList item in PersonalData.commonResources.evidenceList) {
			GameObject g = Instantiate(itemTemplate) as GameObject;
			CreateListItem(g, item);
			g.transform.parent = grid.transform;
			g.transform.localScale = Vector3.one;
			// Set on each pass; UIGrid lays out all children on its next update, so one request
			// covers the whole batch.
			grid.GetComponent<UIGrid>().repositionNow = true;
		}
	}
	
	private void CreateListItem(GameObject g, EvidenceList e) {
		g.GetComponent<EvidenceShopListItem>().Initialize(e);
	}
	
}
