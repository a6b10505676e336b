/*
 * UI state for the evolution modal: object EvolutionModal, layer EvolutionModalLayer, loaded from
 * Prefabs/Modal/EvolutionModal.
 */
using UnityEngine;

public class UIEvolutionModal : BaseUIState {
	public UIEvolutionModal () { }

	public override string objName { 
		get {
			return "EvolutionModal";
		}
	}
	
	public override string parentName {
		get {
			return "EvolutionModalLayer";
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Modal/{0}", objName);
		}
	}
}
