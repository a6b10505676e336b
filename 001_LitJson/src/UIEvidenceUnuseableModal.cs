/*
 * UI state for the unusable evidence modal: object EvidenceUnuseableModal, its matching layer,
 * loaded from Prefabs/Modal/EvidenceUnuseableModal.
 */
using UnityEngine;

public class UIEvidenceUnuseableModal : BaseUIState {
	public UIEvidenceUnuseableModal () { }

	public override string objName { 
		get {
			return "EvidenceUnuseableModal";
		}
	}
	
	public override string parentName {
		get {
			return "EvidenceUnuseableModalLayer";
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Modal/{0}", objName);
		}
	}
}
