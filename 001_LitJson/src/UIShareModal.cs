/*
 * UI state for the share modal: object ShareModal, layer ShareModalLayer, prefab
 * Prefabs/Modal/ShareModal.
 */
using UnityEngine;

public class UIShareModal : BaseUIState {
	public UIShareModal () { }

	public override string objName { 
		get {
			return "ShareModal";
		}
	}
	
	public override string parentName {
		get {
			return "ShareModalLayer";
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Modal/{0}", objName);
		}
	}
}
