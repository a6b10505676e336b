/*
 * UI state for the go-to-event modal: object GotoEventModal, layer GotoEventModalLayer, loaded
 * from Prefabs/Modal/GotoEventModal.
 */
using UnityEngine;

public class UIGotoEventModal : BaseUIState {
	public UIGotoEventModal () { }

	public override string objName { 
		get {
			return "GotoEventModal";
		}
	}
	
	public override string parentName {
		get {
			return "GotoEventModalLayer";
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Modal/{0}", objName);
		}
	}
}
