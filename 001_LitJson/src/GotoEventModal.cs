/*
 * Asks whether to enter the event, showing the remaining event points and a restore countdown that
 * Update rewrites every frame. OnEnable caches the two labels each time the modal is shown, while
 * Start registers the click handlers only once. GotoEventSubmitBtn goes to the event select scene
 * and closes the modal. GotoEventCancelBtn only closes it. Any other named button gets just its
 * sound.
 */
using UnityEngine;

public class GotoEventModal : MonoBehaviour
{
    public GameObject[] submitButtons;
    public GameObject[] cancelButtons;

    public GameObject eventPointLabelSet;
    private UILabel eventPointLabel;

    public GameObject eventRestoreTimerLabelSet;
    private UILabel eventRestoreTimerLabel;

    void OnEnable()
    {
        // Runs before the first Update after each enable, so the null checks in Update pass once
        // the label objects are assigned and carry a UILabel.
        EventLabelInitialize();
    }
    // Use this for initialization
    void Start()
    {
        ButtonEventInitialize();
    }

    // Update is called once per frame
    void Update()
    {
        if (eventRestoreTimerLabel != null)
        {
            // Minutes and seconds are padded to two digits, so 3 and 9 show as 03:09.
            eventRestoreTimerLabel.text = string.Format("{0:D2}:{1:D2}",
                SingletonMonoBehaviour<TimeManager>.Instance.displayMinutes,
                SingletonMonoBehaviour<TimeManager>.Instance.displaySeconds);
        }

        if (eventPointLabel != null)
        {
            eventPointLabel.text = string.Format("残り捜査ポイント：{0}", PersonalData.playData.eventPoint);
        }
    }

    /// <summary>
    /// Caches each UILabel only while it is still null, so showing the modal again does not repeat
    /// GetComponent.
    /// </summary>
    private void EventLabelInitialize()
    {
        if (eventPointLabel == null)
        {
            eventPointLabel = eventPointLabelSet.GetComponent<UILabel>();
        }
        if (eventRestoreTimerLabel == null)
        {
            eventRestoreTimerLabel = eventRestoreTimerLabelSet.GetComponent<UILabel>();
        }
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
            case "GotoEventSubmitBtn":
                // GoToEventSelectScene is bound to the EventSceneManager instance present when
                // Start ran. The close lambda below resolves ModalManager when the button is
                // clicked.
                EventDelegate.Add(
                    uiButton.onClick,
                    SingletonMonoBehaviour<EventSceneManager>.Instance.GoToEventSelectScene
                );
                EventDelegate.Add(
           uiButton.onClick,
           () => {
               SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("GotoEventModal");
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
            case "GotoEventCancelBtn":
                EventDelegate.Add(
                    uiButton.onClick,
                    () => {
                        SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("GotoEventModal");
                    }
                );
                break;
        }
    }
}
