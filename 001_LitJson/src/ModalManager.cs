/*
 * Opens and closes named modal panels from the modals list with a scale tween. It toggles a
 * "ScreenCover" object beside each modal under the same parent, and asks the GameManager to change
 * state when a modal opens or the last one closes. WaitForModalClosed queues delegates that run
 * once no listed modal is active, and the event modal runs its tutorial first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ModalManager : SingletonMonoBehaviour<ModalManager>
{
    const TutorialMaster TUTORIAL_EVENT = TutorialMaster.EVENT;
	public List<GameObject> modals = new List<GameObject>();
	public List<EventDelegate> onFinished = new List<EventDelegate>();
    List<EventDelegate> m_Temp;

    /// <summary>
    /// True when any listed modal is active in its own right (activeSelf), so a modal under an
    /// inactive parent still counts.
    /// </summary>
    public bool modalStateIsActive {
        get {
            bool modalStateIsActive = false;
    		GameObject obj = modals.FirstOrDefault(m => m.activeSelf);
    		if (obj != null) {
    			modalStateIsActive = true;
    		}
            return modalStateIsActive;
        }
    }
    
	void Update()
	{
	}
    
    public void OpenEventModal()
    {
        if (PersonalData.IsClearedTutorial(TutorialMaster.EVENT)) 
        {
            OpenEventModalInternal();
        }
        else 
        {
            // Marks the tutorial cleared first, then runs it; the modal only opens from the
            // tutorial's completion callback.
            PersonalData.ClearTutorial(TutorialMaster.EVENT, () => {
                TutorialSceneManager.Instance.StartTutorial(TutorialMaster.EVENT, () => {
                    OpenEventModalInternal();
                });
            });
        }
    }
    
    void OpenEventModalInternal()
    {
        string modalName = "GotoEventModal";
        // Zero or negative event points route to the charge modal instead.
        if(PersonalData.playData.eventPoint <= 0) {
            modalName = "EventPointChargeModal";
        }
        OpenModal(modalName);
    }
    
    public void OpenEvidenceUseModal()
    {
        string modalName = "EvidenceUnuseableModal";
        
        if(EventSceneManager.Instance.isAbleEvidence) {
            modalName = "EvidenceUseableModal";
        }
        
        OpenModal(modalName);
    }
    
    public void OpenGotoPurchaseModel(int requiredDp, int currentDp)
    {
        string modalName = "GotoPurchaseModal";
        // The callback runs before SetActive, so the counts are set and drawn before the modal
        // appears.
        OpenModal(modalName, (modal) => {
            GotoPurchaseModal gotoModal = modal.GetComponent<GotoPurchaseModal>();
            gotoModal.requiredDP = requiredDp;
            gotoModal.currentDP = currentDp;
            gotoModal.Draw();
        });
    }
    
    public GameObject OpenModal(string modalName, System.Action<GameObject> callbackToGameObject = null) 
    {
        // Lookup is by exact GameObject name, and the first match wins.
        GameObject modal = modals.Find(obj => obj.name == modalName);
        if(callbackToGameObject != null) {
            callbackToGameObject(modal);
        }
        ScreenCoverEnable(modal);
        if(FindObjectOfType<GameManager>() != null) {
            GameManager.Instance.ChangeStateToMainGame();
        }
        modal.SetActive(true);
        // Scales back to full size over 0.3 s; ignoretimescale keeps it moving even when
        // Time.timeScale is zero.
        iTween.ScaleTo(modal, iTween.Hash(
            "x", 1.0f,
            "y", 1.0f,
            "time", 0.3f,
            "easeType", iTween.EaseType.easeOutBack,
            "ignoretimescale", true
        ));
        return modal;
    }
    
    public void CloseModal(string modalName) {
        GameObject modal = modals.Find(obj => obj.name == modalName);
        // Shrinks to 0.1 instead of hiding at once; iTween then calls ModalCloseOnComplete on this
        // manager's GameObject with the modal as argument.
        iTween.ScaleTo(modal, iTween.Hash(
            "x", 0.1f,
            "y", 0.1f,
            "time", 0.3f,
            "oncomplete", "ModalCloseOnComplete",
            "oncompleteparams", modal,
            "oncompletetarget", this.gameObject,
            "easeType", iTween.EaseType.linear,
            "ignoretimescale", true
        ));
    }
    
    void ModalCloseOnComplete(GameObject modal)
    {
        // Deactivating first matters: TryGotoMainGame checks modalStateIsActive and would
        // otherwise still see this modal open.
        modal.SetActive(false);
        TryGotoMainGame();
        ScreenCoverDisable(modal);
    }

    public void TryGotoMainGame() {
		// While another modal is still open, the game state is left unchanged.
		if (modalStateIsActive) {
			return;
		}
        if(FindObjectOfType<GameManager>() != null) {
            GameManager.Instance.ChangeStateToMainGame();
        }
    }
    
    public void ScreenCoverEnable(GameObject modal) {
        GameObject screenCover = modal.transform.parent.Find("ScreenCover").gameObject;
        screenCover.SetActive(true);
    }
    
    public void ScreenCoverDisable(GameObject modal) {
        GameObject screenCover = modal.transform.parent.Find("ScreenCover").gameObject;
        screenCover.SetActive(false);
    }
    
	public void WaitForModalClosed(EventDelegate callback)
	{
		// Added as one-shot, so it fires once after the next close; each call starts its own
		// polling coroutine.
		EventDelegate.Add(onFinished, callback, true);
		StartCoroutine(WaitForCloseProcess());
	}

	public void WaitForModalClosed(EventDelegate.Callback del)
	{
		EventDelegate.Add(onFinished, del, true);
		StartCoroutine(WaitForCloseProcess());
	}
	
	/// <summary>
	/// モーダルが閉じるの待ち
	/// </summary>
	IEnumerator WaitForCloseProcess() {
		while(modalStateIsActive) {
			yield return null;
		}
		if (onFinished != null)
		{
			// The list is swapped out before running, so delegates added during execution land in
			// the fresh list and wait for a later close; non-one-shot entries are copied back
			// afterwards.
			m_Temp = onFinished;
			onFinished = new List<EventDelegate>();
			EventDelegate.Execute(m_Temp);
			for (int i = 0; i < m_Temp.Count; i++)
			{
				EventDelegate ed = m_Temp[i];
				if (ed != null && !ed.oneShot) EventDelegate.Add(onFinished, ed, ed.oneShot);
			}
			m_Temp = null;
		}
	}
}
