using UnityEngine;

/// <summary>
/// シーンに1つだけ置くマネージャの基盤。
/// Instance はシーン内のものを一度だけ探してキャッシュする。2つ目が置かれた場合は Awake で外す。
/// </summary>
/// <typeparam name="T">派生クラスのクラス名を指定する( class A : SingletonMonoBehaviour<A> { } )</typeparam>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	/// <summary>
	/// A destroyed instance equals null, so after a scene load the new scene's one is found again.
	/// </summary>
	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T> ();
				if (instance == null) {
					Debug.LogError (typeof(T) + " is nothing");
				}
			}
			return instance;
		}
	}

	protected virtual void Awake () {
		CheckInstance ();
	}

	/// <summary>
	/// 自分が唯一のインスタンスかを調べる。別のものが既にあれば自分を外して false を返す。
	/// </summary>
	protected bool CheckInstance () {
		if (instance == null) {
			instance = this as T;
		}
		if (instance == this) {
			return true;
		}
		Debug.LogWarning (typeof(T) + " は既にあるため破棄");
		DropDuplicate ();
		return false;
	}

	/// <summary>
	/// 重複したものの片付け。シーンの他の部品を巻き込まないようコンポーネントだけ外す。
	/// </summary>
	protected virtual void DropDuplicate () {
		Destroy (this);
	}
}
