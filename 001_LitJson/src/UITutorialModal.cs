/*
 * UI state for the tutorial modal: object Tutorial, layer TutorialLayer, prefab
 * Prefabs/Modal/Tutorial.
 */
using UnityEngine;

public class UITutorialModal : BaseUIState{
	public UITutorialModal () { }
	
	public override string objName { 
		get {
			return "Tutorial";
		}
	}
	
	public override string parentName {
		get {
			return "TutorialLayer";
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Modal/{0}", objName);
		}
	}
}
