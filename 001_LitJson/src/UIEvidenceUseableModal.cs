/*
 * UI state for the usable evidence modal: object EvidenceUseableModal, its matching layer, loaded
 * from Prefabs/Modal/EvidenceUseableModal.
 */
using UnityEngine;

public class UIEvidenceUseableModal : BaseUIState {
	public UIEvidenceUseableModal () { }

	public override string objName { 
		get {
			return "EvidenceUseableModal";
		}
	}
	
	public override string parentName {
		get {
			return "EvidenceUseableModalLayer";
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Modal/{0}", objName);
		}
	}
}
