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
            isCheckResume = false;
            SingletonMonoBehaviour<GameManager>.Instance.StartPurchaseResume();
        }
     }

    private void ClearList()
    {
        foreach (Transform child in grid.transform)
        {
            Destroy(child.gameObject);
        }
    }

    private void ListSetUp()
    {
        ClearList();

        foreach (PurchaseList purchaseList in PersonalData.commonResources.dpPurchaseList)
        {
            GameObject gameObject = Instantiate(itemTemplate) as GameObject;
            GetListItem(gameObject, purchaseList);
            gameObject.transform.parent = grid.transform;
            gameObject.transform.localScale = Vector3.one;
            grid.GetComponent<UIGrid>().repositionNow = true;
        }
    }

    private void GetListItem(GameObject g, PurchaseList p)
    {
        g.GetComponent<PurchaseListItem>().Initialize(p);
    }
}
