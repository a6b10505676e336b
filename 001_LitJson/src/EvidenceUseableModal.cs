/*
 * Shows a selected piece of evidence with its sprite and name, and lets the player use it or back
 * out. SetToEvidenceData fills both widgets from an EventList item. Start registers, for each
 * button, a sound plus name-matched actions in EventSceneManager and ModalManager. Both the use
 * path and the cancel path go to the event story scene and close this modal; only the use path
 * first calls SetToEvidence.
 */
using UnityEngine;

public class EvidenceUseableModal : MonoBehaviour
{
    public GameObject[] submitButtons;
    public GameObject[] cancelButtons;

    public GameObject evidenceImageSet;
    private UISprite evidenceImage;

    public GameObject evidenceLabelSet;
    private UILabel evidenceLabel;

    void OnEnable()
    {

    }
    // Use this for initialization
    void Start()
    {
        ButtonEventInitialize();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Both widgets are fetched on first use and then cached, so this can run before Start, and
    /// repeated calls skip GetComponent.
    /// </summary>
    public void SetToEvidenceData(EventList item)
    {
        if (evidenceImage == null)
        {
            evidenceImage = evidenceImageSet.GetComponent<UISprite>();
        }

        if (evidenceLabel == null)
        {
            evidenceLabel = evidenceLabelSet.GetComponent<UILabel>();
        }

        evidenceImage.spriteName = PersonalData.GetEvidenceListFromKey(item.evidence).spriteName;
        evidenceLabel.text = PersonalData.GetEvidenceListFromKey(item.evidence).evidenceName;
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
            // The three delegates are added in order: SetToEvidence, then the scene change, then
            // the close. Each method group is bound to the EventSceneManager instance present when
            // Start ran.
            case "EvidenceUseBtn":
                EventDelegate.Add(
                    uiButton.onClick,
                    SingletonMonoBehaviour<EventSceneManager>.Instance.SetToEvidence
                );
                EventDelegate.Add(
                    uiButton.onClick,
                    SingletonMonoBehaviour<EventSceneManager>.Instance.GoToEventStoryScene
                );
                EventDelegate.Add(
                    uiButton.onClick,
                    () => {
                        SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("EvidenceUseableModal");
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
            // Unlike the use path, there is no SetToEvidence call here, so the story scene is
            // entered without calling it.
            case "EvidenceCancelBtn":
                EventDelegate.Add(
                    uiButton.onClick,
                    SingletonMonoBehaviour<EventSceneManager>.Instance.GoToEventStoryScene
                );
                EventDelegate.Add(
                    uiButton.onClick,
                    () => {
                        SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("EvidenceUseableModal");
                    }
                );
                break;
        }
    }
}
