using UnityEngine;

/// <summary>
/// パワーアップショップ（捜査、証拠品、メシ、メシの数）の行の基盤
/// </summary>
public class BaseShopListItem : BaseUIParts {

	// 購入確認のボタン（OK / キャンセル）
	public GameObject confirmButtons;

	/// <summary>
	/// Hides the row's confirm buttons once the choice is made. A row without them set has none
	/// to hide.
	/// </summary>
	protected void HideButtons () {
		if (confirmButtons != null) {
			confirmButtons.SetActive (false);
		}
	}
}
