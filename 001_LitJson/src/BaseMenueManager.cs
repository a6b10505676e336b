using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 子に並んだ画面（BaseUIScene）を1つずつ切り替えるメニューの基盤。
/// 開いた順を覚えておき、PrevMenue で1つ前の画面に戻る。
/// </summary>
public class BaseMenueManager : BaseMenue {

	// 今開いている画面
	GameObject currentMenue;
	// 戻り先（開いた順）
	List<GameObject> history = new List<GameObject> ();

	/// <summary>
	/// Shows the manager and the given child screen and hides its other screens. The screen
	/// open until now becomes the way back.
	/// </summary>
	public void OpenMenue (GameObject menue) {
		if (currentMenue != null && currentMenue != menue) {
			history.Add (currentMenue);
		}
		currentMenue = menue;

		gameObject.SetActive (true);
		ShowOnly (menue);
	}

	/// <summary>
	/// 1つ前の画面に戻る。戻り先がなければメニューを閉じる
	/// </summary>
	public void PrevMenue () {
		if (history.Count == 0) {
			CloseMenue ();
			return;
		}
		GameObject prev = history[history.Count - 1];
		history.RemoveAt (history.Count - 1);
		currentMenue = prev;
		ShowOnly (prev);
	}

	/// <summary>
	/// Hides every screen and forgets the way back. The manager object itself stays active, so
	/// GameObject.Find can still reach it (GotoPurchaseModal finds "PurchaseScene").
	/// </summary>
	public void CloseMenue () {
		ShowOnly (null);
		history.Clear ();
		currentMenue = null;
	}

	/// <summary>
	/// 子の画面のうち target だけを表示する（null なら全て隠す）
	/// </summary>
	void ShowOnly (GameObject target) {
		foreach (Transform child in transform) {
			BaseUIScene scene = child.GetComponent<BaseUIScene> ();
			if (scene == null) {
				continue;
			}
			if (child.gameObject == target) {
				scene.Show ();
			} else {
				scene.Hide ();
			}
		}
	}
}
