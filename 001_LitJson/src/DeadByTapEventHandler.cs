/*
 * Finds the Container child's UIEventTrigger in Awake, then in Start registers a click handler
 * calling TryDead on DeadByTapSecretAreaManager; without that child, only a log line results.
 */
using UnityEngine;

public class DeadByTapEventHandler : MonoBehaviour {

	private UIEventTrigger trigger;

	void Awake() {
		if( transform.Find("Container") != null ){
        trigger = transform.Find("Container").GetComponent<UIEventTrigger> ();
        }
	}

	void Start() {
		TapEventInitialize();
	}

	void TapEventInitialize() {
		if(trigger == null){
			Debug.Log("triggerなし");
			return;
		}
		//鐔練り隠し畑にタップイベントを追加
	    EventDelegate.Add (trigger.onClick, () => {
			BaseGameOverSuddenManager<DeadByTapSecretAreaManager>.Instance.TryDead();
	    }, false);
	}
}
