/*
 * Opens InvestigationEventWindow once ModalManager reports no active modal: EventStart runs a
 * coroutine that checks the flag every frame and activates the window when it turns false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WindowManager : MonoBehaviour {

	public GameObject InvestigationEventWindow;

	private static WindowManager mInstance;
	public static WindowManager getInstance{
		get{
			if(mInstance == null){
				// Caches the first WindowManager found in the scene.
				mInstance = GameObject.FindObjectOfType<WindowManager> ();
			}
			return mInstance;
		}
	}

	public void EventStart(){
		StartCoroutine("modalStateKansi");
	}

	IEnumerator modalStateKansi(){
		while (SingletonMonoBehaviour<ModalManager>.Instance.modalStateIsActive) {
			yield return null;
		}
		OpenWindow ();
	}

	public void OpenWindow(){
		InvestigationEventWindow.SetActive(true);
	}
}
