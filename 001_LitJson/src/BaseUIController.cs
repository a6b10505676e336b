/*
 * Base class for NGUI menu controllers that create and track UI objects from Resources prefabs. A
 * subclass's Open passes a BaseUIState to SearchParent. SearchParent loads the prefab, finds the
 * parent layer by name or creates it as a new top-most UIPanel, then instantiates the prefab under
 * it. Each instance is renamed to the state's objName and recorded in UIObjcts. GetUIObj,
 * RemoveUIObj and isAnyActive all work on that list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public abstract class BaseUIController : MonoBehaviour {
	[SerializeField] protected List<GameObject> UIObjcts = new List<GameObject>();

	public bool isAnyActive {
		get {
			bool result = false;
			// Checks activeSelf, the object's own flag, so an object counts as active even when a
			// parent is inactive.
			GameObject first = UIObjcts.FirstOrDefault(obj => obj.activeSelf);
			if (first != null) {
				result = true;
			}
			
			return result;
		}
	}

	abstract public GameObject Open(BaseUIState instance);
	abstract public void Close(BaseUIState instance);

	protected GameObject GetUIObj(string objName) {
		GameObject ret = null;
		try {
			// Reading name on a destroyed entry throws MissingReferenceException. When that
			// happens, destroyed entries are dropped from the list and null is returned, so the
			// caller gets null even if the object it wanted still exists.
			ret = UIObjcts.Find(obj => obj.name == objName);
		} catch(MissingReferenceException) {
			Debug.LogWarning("destroy済みのメニューを参照");
			UIObjcts.RemoveAll(obj => obj == null); // ごみ掃除
		}
		return ret;
	}

	protected GameObject SearchParent(BaseUIState instance) {
		GameObject prefab = Resources.Load(instance.resourcePath) as GameObject;
		string layerName = instance.parentName;
		
		// GameObject.Find only sees active objects, so a parent layer that is inactive is not
		// found and a second one with the same name is created.
		GameObject parentObj = GameObject.Find(layerName);
		if (parentObj == null) {
			parentObj = CreateParent(layerName);
		}
		return AddUIObject(parentObj, prefab, instance.objName);
	}

	protected GameObject CreateParent(string parentLayerName) {
		GameObject uiRoot = FindObjectOfType<UIRoot>().gameObject;
		var panels = Array.FindAll(
			uiRoot.gameObject.GetComponentsInChildren<UIPanel>(),
			obj => obj.enabled);

		// Takes the highest depth among enabled panels under the UIRoot, with 0 if there are none.
		// The new panel is then adjusted by that value plus 10. For example, enabled depths 0, 5
		// and 12 give an adjustment of 22, which sorts the new layer above them.
		var _depth = 0;
		foreach(UIPanel _panel in panels) {
			_depth = Mathf.Max(_depth, _panel.depth);
		}

		var parentObj = NGUITools.AddChild<UIPanel>(uiRoot).gameObject;
		parentObj.name = parentLayerName;
		NGUITools.AdjustDepth(parentObj, _depth + 10);      

		return parentObj;
	}
	
	protected GameObject AddUIObject(GameObject parentObj, GameObject target, string objName) {
		Debug.Log(parentObj.name);

		var instance = NGUITools.AddChild(parentObj, target);
		instance.gameObject.name = objName;
		UIObjcts.Add(instance.gameObject);

		return instance;
	}
	
	/// <summary>
	/// Only removes the first matching entry from the list and does not destroy the GameObject.
	/// Null entries are skipped so that a destroyed object does not throw.
	/// </summary>
	public void RemoveUIObj(string objName) {
		var target = UIObjcts.Find(obj => obj != null && obj.name == objName);
		if (target != null) {
			UIObjcts.Remove(target);
		}
	}
}
