using UnityEngine;

/// <summary>
/// シーンを跨いで残るマネージャの基盤。
/// SingletonMonoBehaviour を継承するので、SingletonMonoBehaviour<T>.Instance と T.Instance は同じものを返す。
/// </summary>
public class SingletonDontDestroyOnLoadMonoBehaviour<T> : SingletonMonoBehaviour<T> where T : MonoBehaviour {

	/// <summary>
	/// The first one is kept across Application.LoadLevel; a later copy is dropped with its object.
	/// </summary>
	protected override void Awake () {
		if (CheckInstance ()) {
			DontDestroyOnLoad (gameObject);
		}
	}

	/// <summary>
	/// 読み直したシーンが持ち込んだオブジェクトごと破棄する
	/// </summary>
	protected override void DropDuplicate () {
		Destroy (gameObject);
	}
}
