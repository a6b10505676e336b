/// <summary>
/// GameOverSuddenManager sends a death key through GameOverManager.TryGameOver and, when the death
/// happens, calls GameManager.GameOverSudden with that key. BaseGameOverSuddenManager gives each
/// rule class its own eagerly created instance and a default TryDead that uses deadlyKey.
/// </summary>
public class GameOverSuddenManager : SingletonMonoBehaviour<GameOverSuddenManager> {

	public bool TryDead (string deadlyNameKey) {
		return SingletonMonoBehaviour<GameOverManager>.Instance.TryGameOver (deadlyNameKey,
			() => {
				SingletonMonoBehaviour<GameManager>.Instance.GameOverSudden(deadlyNameKey);
			});
	}
}

/// <summary>
/// 突然殉職マネージャの基盤クラス
/// (ジェネリック型を使ったジェネリック基盤クラス)
/// </summary>
/// <typeparam name="T">派生クラスのクラス名を指定する( class A : BaseGameOverSuddenManager<A> { } )</typeparam>
public abstract class BaseGameOverSuddenManager<T> where T : BaseGameOverSuddenManager<T>, new () {

	// 今回使う殉職キー
	protected string deadlyKey = null;

	protected BaseGameOverSuddenManager () {}
	
	/// <summary>
	/// Static fields are separate for each closed generic type, so every T has its own instance.
	/// new T() runs the subclass constructor that sets deadlyKey.
	/// </summary>
	private static T _instance = new T ();
	public static T Instance {
		get {
			return _instance;
		}
	}

	/// <summary>
	/// Returns false when no key is set; otherwise returns whether the death actually happened.
	/// </summary>
	public virtual bool TryDead () {
		if(deadlyKey == null) {
			UnityEngine.Debug.Log("deadlyKeyがnull");
			return false;
		}
		UnityEngine.Debug.Log("突然殉職実行: " + deadlyKey);
		return SingletonMonoBehaviour<GameOverSuddenManager>.Instance.TryDead (deadlyKey);
	}
}
