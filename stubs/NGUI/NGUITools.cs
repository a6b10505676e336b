// Replaces NGUI's NGUITools: AddChild, AddChild<T>, AdjustDepth and Destroy.
using UnityEngine;

public static class NGUITools
{
	// A clone of prefab under parent, at the parent's origin with scale one.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null) Attach(go, parent);
		return go;
	}

	// A new empty child of parent holding a new T.
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null) Attach(go, parent);
		return go;
	}

	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		go.name = typeof(T).Name;
		return go.AddComponent<T>();
	}

	static void Attach(GameObject go, GameObject parent)
	{
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	// Moves the panels under go (go's own first) so that the first is at depth; the others keep their
	// distance from it.
	public static void AdjustDepth(GameObject go, int depth)
	{
		if (go == null) return;
		UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
		if (panels.Length == 0) return;
		int adjustment = depth - panels[0].depth;
		foreach (UIPanel p in panels) p.depth += adjustment;
	}

	// Detaches at once (so the parent's childCount drops now) and destroys at the end of the frame.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go == null && obj is Transform) go = ((Transform)obj).gameObject;
		if (go != null)
		{
			go.SetActive(false);
			go.transform.parent = null;
			Object.Destroy(go);
		}
		else Object.Destroy(obj);
	}
}
