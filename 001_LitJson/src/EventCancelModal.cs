/*
 * Wires up the buttons of the event-cancel confirmation modal once, in Start. Every button in
 * submitButtons gets a submit sound and every button in cancelButtons gets a cancel sound. A
 * button gets further click actions only if its GameObject name matches a case in the switch. The
 * delegates are appended to the NGUI onClick list, so the sound is registered ahead of the close.
 */
using UnityEngine;

public class EventCancelModal : MonoBehaviour
{
    public GameObject[] submitButtons;
    public GameObject[] cancelButtons;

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
    /// Called only from Start, which runs once per component, so each button is given its handlers
    /// a single time even if the modal is hidden and shown again.
    /// </summary>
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
            case "NotCanceEventBtn":
                EventDelegate.Add(
                    uiButton.onClick,
                    () => {
                        SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("EventCancelModal");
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
            case "CancelEventBtn":
                EventDelegate.Add(
                    uiButton.onClick,
                    () => {
                        SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("EventCancelModal");
                    }
                );
                // The method group binds to the EventSceneManager instance that exists when Start
                // runs. The lambdas above differ: they look up ModalManager when the button is
                // clicked.
                EventDelegate.Add(
                    uiButton.onClick,
                    SingletonMonoBehaviour<EventSceneManager>.Instance.ReturnToMainGameScene
                );
                break;
        }
    }
}
