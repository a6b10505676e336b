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

// Lays its active children out in a column, cellHeight apart, from its own origin downwards.
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;
	public bool animateSmoothly;
	// Asks for a Reposition on the next Update.
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition()
	{
		repositionNow = false;
		int row = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			t.localPosition = new Vector3(0f, -cellHeight * row, t.localPosition.z);
			row++;
		}
	}
}

// Keeps where its content started; ResetPosition scrolls back there (the top).
public class UIScrollView : MonoBehaviour
{
	Vector3 mStart;

	void Awake() { mStart = transform.localPosition; }

	public void ResetPosition() { transform.localPosition = mStart; }
}
