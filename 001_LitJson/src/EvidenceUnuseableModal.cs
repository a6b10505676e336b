/*
 * Drives a modal that shows one piece of evidence and offers two ways on: calling EvidenceShop on
 * the PowerUpSceneManager, or going to the event story scene. SetToEvidenceData fills the sprite
 * from the evidence key of an EventList item. Start attaches click handlers to each submit button
 * by name. Every submit button gets the submit sound; only GetEvidenceBtn and GotoEventBtn get
 * more.
 */
using UnityEngine;

public class EvidenceUnuseableModal : MonoBehaviour
{
    public GameObject[] submitButtons;

    public GameObject evidenceImageSet;
    private UISprite evidenceImage;

    // Use this for initialization
    void Start()
    {
        ButtonEventInitialize();
    }

    /// <summary>
    /// Resolves the UISprite lazily on the first call, so this works even if it is called before
    /// Start. The sprite name comes from the evidence list entry found by item.evidence.
    /// </summary>
    public void SetToEvidenceData(EventList item)
    {
        if (evidenceImage == null)
        {
            evidenceImage = evidenceImageSet.GetComponent<UISprite>();
        }

        evidenceImage.spriteName = PersonalData.GetEvidenceListFromKey(item.evidence).spriteName;
    }

    private void ButtonEventInitialize()
    {
        foreach (GameObject submitButton in submitButtons)
        {
            AddOnCompleteSubmitProcess(submitButton);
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
            case "GetEvidenceBtn":
                EventDelegate.Add(
                    uiButton.onClick,
                    () => {
                        SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("EvidenceUnuseableModal");
                    }
                );

                // Asks ModalManager to run EvidenceShop once the modal has closed. The
                // PowerUpMenue object is looked up by name when the button is clicked, not when
                // the handlers are registered.
                EventDelegate.Add(
                    uiButton.onClick,
                    () => {
                        SingletonMonoBehaviour<ModalManager>.Instance.WaitForModalClosed(
                           new EventDelegate(GameObject.Find("PowerUpMenue").GetComponent<PowerUpSceneManager>().EvidenceShop)
                        );
                    }
                );
                break;

            case "GotoEventBtn":
                EventDelegate.Add(
                    uiButton.onClick,
                    () => {
                        SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("EvidenceUnuseableModal");
                    }
                );

                EventDelegate.Add(
                    uiButton.onClick,
                    SingletonMonoBehaviour<EventSceneManager>.Instance.GoToEventStoryScene
                );
                break;
        }
    }
}
