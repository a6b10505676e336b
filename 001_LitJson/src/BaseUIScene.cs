using UnityEngine;

/// <summary>
/// メニューの中の1画面（コンフィグ、クレジット、課金、パワーアップなど）の基盤。
/// BaseMenueManager.OpenMenue で Show され、開いた後に Initialize が呼ばれる。
/// </summary>
public class BaseUIScene : BaseMenue {

	/// <summary>
	/// 画面を開き直したときに先頭へ戻すスクロールビュー。派生クラスが Initialize で設定する
	/// </summary>
	[HideInInspector]
	public UIScrollView scrollViewToTop;

	/// <summary>
	/// Called after the screen is shown. The base only returns the list to the top; screens
	/// override it to fill themselves.
	/// </summary>
	public virtual void Initialize () {
		ResetScroll ();
	}

	/// <summary>
	/// A screen shown again starts from the top of its list.
	/// </summary>
	public void Show () {
		gameObject.SetActive (true);
		ResetScroll ();
	}

	public void Hide () {
		gameObject.SetActive (false);
	}

	void ResetScroll () {
		if (scrollViewToTop != null) {
			scrollViewToTop.ResetPosition ();
		}
	}
}
