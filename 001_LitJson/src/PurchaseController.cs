/*
 * Builds the currency purchase list when Initialize is called, adding one template copy under the
 * grid for each dpPurchaseList entry. Initialize also sets a flag so that the next Update asks
 * GameManager to resume any pending purchase, once for each Initialize call.
 */
using UnityEngine;

public class PurchaseController : BaseUIScene {

	public PurchaseSceneManager menuScene;

	public GameObject itemTemplate;
	public GameObject scrollView;
	public GameObject grid;

    private bool isCheckResume;

	public override void Initialize () {
        ListSetUp();
        scrollViewToTop = scrollView.GetComponent<UIScrollView>();
        isCheckResume = true;
    }

 	protected override void Update() {
        base.Update();

        if (isCheckResume) {
            // The flag is cleared before the call, so the resume runs only once even though Update
            // keeps running every frame.
            isCheckResume = false;
            SingletonMonoBehaviour<GameManager>.Instance.StartPurchaseResume();
        }
     }

    private void ClearList()
    {
        foreach (Transform child in grid.transform)
        {
            // Destroy takes effect at the end of the frame, so the old rows are still children
            // while the new ones are added.
            Destroy(child.gameObject);
        }
    }

    private void ListSetUp()
    {
        ClearList();

        foreach (PurchaseList item in PersonalData.commonResources.dpPurchaseList)
        {
            GameObject g = Instantiate(itemTemplate) as GameObject;
            CreateListItem(g, item);
            g.transform.parent = grid.transform;
            g.transform.localScale = Vector3.one;
            grid.GetComponent<UIGrid>().repositionNow = true;
        }
    }

    private void CreateListItem(GameObject g, PurchaseList p)
    {
        g.GetComponent<PurchaseListItem>().Initialize(p);
    }
}
