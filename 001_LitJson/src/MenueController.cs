using UnityEngine;

/// <summary>
/// Menue / Modal の BaseUIState からメニューを開く。
/// 作ったものは UIObjcts に名前で覚えておき、次は作り直さずに表示する。
/// </summary>
public class MenueController : BaseUIController {

	private static MenueController instance;

	/// <summary>
	/// シーン内のものを一度探してキャッシュする（破棄されていれば探し直す）
	/// </summary>
	public static MenueController Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<MenueController> ();
			}
			return instance;
		}
	}

	/// <summary>
	/// The menu made before, or a new one made from its prefab under its layer (found by name or
	/// made on top of the other panels).
	/// </summary>
	public override GameObject Open (BaseUIState state) {
		GameObject menue = GetUIObj (state.objName);
		if (menue == null) {
			menue = SearchParent (state);
		}
		return menue;
	}

	/// <summary>
	/// メニューを忘れる（オブジェクトの破棄は呼び出し側）
	/// </summary>
	public override void Close (BaseUIState state) {
		RemoveUIObj (state.objName);
	}
}
