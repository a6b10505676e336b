/*
 * UI state for the bonus modal: object BonusModal, parent layer BonusModalLayer, prefab
 * Prefabs/Modal/BonusModal.
 */
using UnityEngine;

public class UIBonusModal : BaseUIState {
	public UIBonusModal () { }

	public override string objName { 
		get {
			return "BonusModal";
		}
	}
	
	public override string parentName {
		get {
			return "BonusModalLayer";
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Modal/{0}", objName);
		}
	}
}
