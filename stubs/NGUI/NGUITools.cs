// Replaces NGUI's NGUITools: AddChild, AddChild<T>, AdjustDepth and Destroy.
using UnityEngine;

public static class NGUITools
{
	// A clone of prefab under parent, at the parent's origin with scale one.
	public static GameObject AddChild(GameObject parent, GameObject prefab) { return Attach(Object.Instantiate(prefab), parent); }

	// A new empty child of parent holding a new T.
	public static T AddChild<T>(GameObject parent) where T : Component { return Attach(new GameObject(), parent).AddComponent<T>(); }

	static GameObject Attach(GameObject go, GameObject parent)
	{
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localScale = Vector3.one;
		return go;
	}

	// Moves the panels under go (go's own first) so that the first is at depth; the others keep their
	// distance from it.
	public static void AdjustDepth(GameObject go, int depth)
	{
		UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
		int adjustment = depth - panels[0].depth;
		foreach (UIPanel p in panels) p.depth += adjustment;
	}

	// Detaches at once (so the parent's childCount drops now) and destroys at the end of the frame.
	public static void Destroy(GameObject go)
	{
		go.SetActive(false);
		go.transform.parent = null;
		Object.Destroy(go);
	}
}
