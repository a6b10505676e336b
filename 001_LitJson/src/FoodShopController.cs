/*
 * Builds the food shop page: DrawPage refreshes DP and rebuilds the grid from the shared food
 * list, one itemTemplate row per entry. Each row gets ListRedraw as its click callback, so a
 * purchase in one row makes every row redraw itself through FoodShopListItem's parameterless
 * Initialize.
 */
using UnityEngine;

public class FoodShopController : BasePowerUpSceneController {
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
		// Destroy is deferred to frame end, so ClearList and the rebuild can run in the same call.
		foreach (Transform child in grid.transform) {
			GameObject.Destroy (child.gameObject);
		}
	}

	// リストを作る
	private void ListSetUp() {
		ClearList ();
		foreach (FoodList item in PersonalData.commonResources.foodList) {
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
			child.GetComponent<FoodShopListItem>().Initialize();
		}
	}

	private void CreateListItem(GameObject g, FoodList f) {
		FoodShopListItem script = g.GetComponent<FoodShopListItem>();
		script.Initialize(f);
		script.callbackOnClickOk = ListRedraw;
	}
}
