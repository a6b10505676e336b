/*
 * Renders one food row of the shop list from a FoodList entry and handles the tap that buys it.
 * Initialize picks one of three looks: owned rows show normal texts with an orange owned tag, and
 * buyable rows show normal texts with the cost in yellow. All other rows are grayed out. The row's
 * object name holds the food key, which OnClickOk uses to find the entry again before buying,
 * redrawing and calling callbackOnClickOk.
 */
using UnityEngine;
using System;

public class FoodShopListItem : BaseShopListItem {

    public GameObject window;
    public GameObject itemName;
    public GameObject summary;
    public GameObject reward;
    public GameObject price;
    public GameObject thumbnail;

    [HideInInspector]public  FoodList listItem;
    [HideInInspector]public Action callbackOnClickOk;

    /// <summary>
    /// Redraws from the cached listItem, so it only works after Initialize(FoodList) has set that
    /// field.
    /// </summary>
    public void Initialize() {
        Initialize (listItem);
    }

    public void Initialize(FoodList f) {
        listItem = f;
        
        gameObject.name = f.foodNameKey;
        // The button is switched off first so that only the buyable branch turns it back on; owned
        // and locked rows cannot be tapped.
        window.GetComponent<UIButton> ().enabled = false;

        if (f.IsOwned()) {
            itemName.GetComponent<UILabel>().text   = f.foodName;
            summary.GetComponent<UILabel> ().text   = f.description;
            // exp is printed with one decimal, so 1.5 shows as +1.5 and 2 shows as +2.0.
            reward.GetComponent<UILabel>().text     = string.Format("+{0}件", f.exp.ToString("0.0"));
            thumbnail.GetComponent<UISprite> ().spriteName = f.thumbnail;

            price.GetComponent<UILabel> ().text    = StringUtils.GetColorStringWithOrange("入手済み");
        } else {
            thumbnail.GetComponent<UISprite> ().spriteName = f.thumbnailNotOwn;

            if(f.IsBuyable()) {
                itemName.GetComponent<UILabel>().text   = f.foodName;
                summary.GetComponent<UILabel> ().text   = f.description;
                reward.GetComponent<UILabel>().text     = string.Format("+{0}件", f.exp.ToString("0.0"));

                price.GetComponent<UILabel> ().text    = StringUtils.GetColorStringWithYellow(f.cost.ToString() + " DP");
                window.GetComponent<UIButton> ().enabled = true;
            } else {
                itemName.GetComponent<UILabel>().text   = StringUtils.GetColorStringWithGray (f.foodName);
                summary.GetComponent<UILabel> ().text   = StringUtils.GetColorStringWithGray (f.description);
                reward.GetComponent<UILabel>().text     = StringUtils.GetColorStringWithGray(string.Format("+{0}件", f.exp.ToString("0.0")));

                price.GetComponent<UILabel> ().text    = StringUtils.GetColorStringWithGray(f.cost.ToString() + " DP");
            }
        }

        gameObject.SetActive (true);
    }

    public void OnClickOk() {
        var foodKey = gameObject.name;
        // Finds the entry in the shared food list by the key stored in the object name.
        FoodList item = PersonalData.commonResources.foodList.Find((x)=>x.foodNameKey == foodKey);

        // 購入しました
        SingletonMonoBehaviour<GameManager>.Instance.BuyItem(item, ()=>base.OpenPurchase(item.cost));

        // 表示を反映して、ボタンを無効化
        Initialize (item);
        HideButtons ();

        // このアイテムの購入を行いました
        if (callbackOnClickOk != null) callbackOnClickOk ();
    }
}
