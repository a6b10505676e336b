/*
 * UI state for the event point charge modal: object EventPointChargeModal, layer
 * EventPointChargeModalLayer, loaded from Prefabs/Modal/EventPointChargeModal.
 */
using UnityEngine;

public class UIEventPointChargeModal : BaseUIState {
	public UIEventPointChargeModal () { }

	public override string objName { 
		get {
			return "EventPointChargeModal";
		}
	}
	
	public override string parentName {
		get {
			return "EventPointChargeModalLayer";
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Modal/{0}", objName);
		}
	}
}
