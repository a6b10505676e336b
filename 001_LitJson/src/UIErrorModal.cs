/*
 * UI state for the error modal: object ErrorModal, layer ErrorModalLayer, prefab
 * Prefabs/Modal/ErrorModal.
 */
using UnityEngine;

public class UIErrorModal : BaseUIState{
	public UIErrorModal () { }
	
	public override string objName { 
		get {
			return "ErrorModal";
		}
	}
	
	public override string parentName {
		get {
			return "ErrorModalLayer";
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Modal/{0}", objName);
		}
	}
}
