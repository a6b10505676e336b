/*
 * Describes one UI object for BaseUIController: objName is the instance's name, parentName is the
 * layer it goes under, resourcePath is the prefab path, and templatePath defaults to null.
 */
using UnityEngine;

public abstract class BaseUIState {
	abstract public string objName { get; }
	abstract public string parentName { get; }
	abstract public string resourcePath { get; }
	virtual public string templatePath { get { return null; }}
}
