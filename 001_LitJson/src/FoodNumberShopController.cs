/*
 * Builds the food number shop page from the shared food number list, one itemTemplate row per
 * entry. Unlike the event and evidence shops, each row gets ListRedraw as its click callback, so
 * buying in one row makes every row re-evaluate its owned and next-level state.
 */
using UnityEngine;

public class FoodNumberShopController : BasePowerUpSceneController {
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
			Destroy (child.gameObject);
		}
	}

	// リストを作る
	private void ListSetUp() {
		ClearList ();
		foreach (FoodNumberList item in PersonalData.commonResources.foodNumberList) {
			GameObject g = Instantiate(itemTemplate) as GameObject;
			CreateListItem(g, item);
			g.transform.parent = grid.transform;
			g.transform.localScale = Vector3.one;
			grid.GetComponent<UIGrid>().repositionNow = true;
		}
	}

	private void ListRedraw() {
		// Listを全部書き直す
		foreach (Transform child in grid.transform) {
			// Listの中身を全部調べる
			child.GetComponent<FoodNumberShopListItem>().Initialize();
		}
	}

	private void CreateListItem(GameObject g, FoodNumberList f) {
		FoodNumberShopListItem script = g.GetComponent<FoodNumberShopListItem>();
		script.Initialize(f);
		script.callbackOnClickOk = ListRedraw;
	}

}
