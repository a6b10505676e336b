// Replaces NGUI's UIPanel, UIRoot, UIGrid and UIScrollView (layout values only; nothing is drawn).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int depth;

	// NGUI rebuilds its draw calls here; headless there are none to rebuild.
	public void Refresh() { }
}

public class UIRoot : MonoBehaviour
{
	public int manualWidth = 640;
	public int manualHeight = 960;
}

// Lays its active children out in a column, 200 apart, from its own origin downwards.
public class UIGrid : MonoBehaviour
{
	public bool animateSmoothly;
	// Asks for a Reposition on the next Update.
	public bool repositionNow;

	void Update()
	{
		if (repositionNow) Reposition();
	}

	public void Reposition()
	{
		repositionNow = false;
		int row = 0;
		foreach (Transform t in transform)
			if (t.gameObject.activeSelf) t.localPosition = new Vector3(0f, -200f * row++, t.localPosition.z);
	}
}

// Nothing scrolls headless, so the content is always at the top already.
public class UIScrollView : MonoBehaviour
{
	public void ResetPosition() { }
}
