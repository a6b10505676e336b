using UnityEngine;

/// <summary>
/// Start, Update, OnDestroy だけを持つ簡素な基盤。派生クラスは override して base を呼ぶ。
/// </summary>
public class BaseSimpleMonoBehaviour : MonoBehaviour {

	/// <summary>
	/// 初回 Update の前。派生クラスの初期化用
	/// </summary>
	protected virtual void Start () {
	}

	/// <summary>
	/// 毎フレーム。基盤としての処理はない
	/// </summary>
	protected virtual void Update () {
	}

	/// <summary>
	/// Logged like BaseModal does, so a screen's teardown shows in the log.
	/// </summary>
	protected virtual void OnDestroy () {
		Debug.Log (string.Format ("{0} is Destroy", gameObject.name));
	}
}
