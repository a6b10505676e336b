/*
 * UI state for the continue modal: object ContinueModal, layer ContinueModalLayer, loaded from
 * Prefabs/Modal/ContinueModal.
 */
using UnityEngine;

public class UIContinueModal : BaseUIState {
	public UIContinueModal () { }

	public override string objName { 
		get {
			return "ContinueModal";
		}
	}
	
	public override string parentName {
		get {
			return "ContinueModalLayer";
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Modal/{0}", objName);
		}
	}
}
