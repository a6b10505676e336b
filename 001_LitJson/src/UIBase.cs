/*
 * Base for list screens that hold a scroll view and a grid: it can clear and re-lay-out the grid,
 * and it can shift the scroll view's panel depth.
 */
using UnityEngine;

public class UIBase : BaseSimpleMonoBehaviour
{
	[SerializeField] protected UIScrollView scrollView;
	[SerializeField] protected UIGrid grid;

	protected override void Start()
	{
		base.Start();
	}
	protected override void Update()
	{
		base.Update();
	}

	protected void Refresh()
	{
		Transform t = grid.transform;
		if ( t.childCount > 0) {
			// The loop always takes child 0 and depends on each Destroy call detaching that child
			// at once, since childCount is checked again on every pass.
			while ( t.childCount > 0 ) {
				NGUITools.Destroy (t.GetChild(0).gameObject);
			}
		}
		UIBaseInitialize ();
	}

	protected void UIBaseInitialize()
	{
		// Turning off smooth animation makes Reposition snap the items into place.
		grid.animateSmoothly = false;
		grid.Reposition();
	}

	/// <summary>
	/// Changes depth only when the scroll view carries a UIPanel; otherwise the call does nothing.
	/// </summary>
	protected void AdjustDepthScroll ( int depth ) {
		UIPanel panel = scrollView.transform.GetComponent<UIPanel>();
		if (panel != null) {
			NGUITools.AdjustDepth (panel.gameObject, depth);
			panel.Refresh(); // scroll できないことがあるため
		}
	}
}
