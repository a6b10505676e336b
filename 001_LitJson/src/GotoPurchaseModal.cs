/*
 * Tells the player how much DP they lack and offers to open the purchase menu. Callers set
 * requiredDP and currentDP and then call Draw, which writes both values and their difference into
 * the label. Start attaches the submit sound and the menu-opening action to SubmitBtn, and the
 * cancel sound and close to CancelBtn.
 */
using UnityEngine;

public class GotoPurchaseModal : MonoBehaviour
{
    public GameObject[] submitButtons;
    public GameObject[] cancelButtons;

    public GameObject requiredValueText;

    public int requiredDP;
    public int currentDP;

    // Use this for initialization
    void Start()
    {
        Debug.Log("GotoPurchaseModel初期化");
        ButtonEventInitialize();
    }

    /// <summary>
    /// Nothing redraws on its own, so Draw must be called again after the DP fields change.
    /// </summary>
    public void Draw()
    {
        DrawRequiredValueText();
    }

    private void DrawRequiredValueText()
    {
        // For requiredDP 500 and currentDP 320 the shortfall is 180. If currentDP exceeds
        // requiredDP, the value is negative and is shown as is.
        int lackOfDP = requiredDP - currentDP;
        requiredValueText.GetComponent<UILabel>().text
            = string.Format("必要: {0}DP\n現在: {1}DP\n(不足: {2}DP)",
                StringUtils.GetColorStringWithYellow(requiredDP.ToString()),
                StringUtils.GetColorStringWithYellow(currentDP.ToString()),
                StringUtils.GetColorStringWithYellow(lackOfDP.ToString()));
    }

    private void ButtonEventInitialize()
    {
        foreach (GameObject submitButton in submitButtons)
        {
            AddOnCompleteSubmitProcess(submitButton);
        }

        foreach (GameObject cancelButton in cancelButtons)
        {
            AddOnCompleteCancelProcess(cancelButton);
        }
    }

    private void AddOnCompleteSubmitProcess(GameObject buttonObj)
    {
        UIButton uiButton = buttonObj.GetComponent<UIButton>();

        EventDelegate.Add(
            uiButton.onClick,
            () => {
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_submit");
            }
        );

        switch (buttonObj.name)
        {
            case "SubmitBtn":
                EventDelegate.Add(
                    uiButton.onClick,
                    () => {
                        // PurchaseScene is looked up by name at each click, so that object need
                        // not exist when Start runs.
                        PurchaseSceneManager purchaseSceneManager =
                            GameObject.Find("PurchaseScene").GetComponent<PurchaseSceneManager>();

                        purchaseSceneManager.OpenPurchaseMenue();
                    }
                );

                EventDelegate.Add(
                    uiButton.onClick,
                    () => {
                        // Closes by this object's own name rather than a fixed string, so the
                        // modal key follows whatever the GameObject is named.
                        SingletonMonoBehaviour<ModalManager>.Instance.CloseModal(this.gameObject.name);
                    }
                );
                break;
        }
    }

    private void AddOnCompleteCancelProcess(GameObject buttonObj)
    {
        UIButton uiButton = buttonObj.GetComponent<UIButton>();

        EventDelegate.Add(
            uiButton.onClick,
            () => {
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_cancel");
            }
        );

        switch (buttonObj.name)
        {
            case "CancelBtn":
                EventDelegate.Add(
                    uiButton.onClick,
                    () => {
                        SingletonMonoBehaviour<ModalManager>.Instance.CloseModal(this.gameObject.name);
                    }
                );
                break;
        }
    }
}
