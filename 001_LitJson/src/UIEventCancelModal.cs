/*
 * UI state for the event cancel modal: object EventCancelModal, layer EventCancelModalLayer,
 * prefab Prefabs/Modal/EventCancelModal.
 */
using UnityEngine;

public class UIEventCancelModal : BaseUIState {
	public UIEventCancelModal () { }

	public override string objName { 
		get {
			return "EventCancelModal";
		}
	}
	
	public override string parentName {
		get {
			return "EventCancelModalLayer";
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Modal/{0}", objName);
		}
	}
}
