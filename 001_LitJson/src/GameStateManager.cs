using UnityEngine;

/// <summary>
/// The screen the game is on, the play mode, and the growth flags. Each scene has its own
/// GameStateManager; the growth flags are static so they cross the load of the growth scene and back.
/// </summary>
public class GameStateManager : SingletonMonoBehaviour<GameStateManager> {

	public enum GameState {
		MainGame,				// メインゲーム画面
		Continue,				// コンティニュー画面
		EventScene,				// 捜査画面
		EventSuccessScene,		// 捜査成功画面
		GameOver,				// 殉職画面
		Story,					// 成長物語
		ScrollAnimationScene,	// タイトルのスクロール
	}

	public enum GameMode {
		Normal,
		FeverMode,
	}

	public enum GrowthCondition {
		Normal,		// 通常の成長
		Evolution,	// 進化
	}

	static GrowthCondition m_GrowthState;
	static bool m_IsExecuteEvolution;
	static bool m_IsCompleteEvolution;
	static bool m_IsCompleteLevelUpProcess;

	public GameState gameState { get; private set; }

	public GameMode gameMode { get; private set; }

	/// <summary>
	/// Set by GameManager before the growth scene loads; the growth scene tells the story by it.
	/// </summary>
	public GrowthCondition growthState {
		get { return m_GrowthState; }
		set { m_GrowthState = value; }
	}

	/// <summary> 進化の物語を見終わった (メイン画面で進化モーダルを開く) </summary>
	public bool isExecuteEvolution {
		get { return m_IsExecuteEvolution; }
	}

	/// <summary> 進化先を選び終わった </summary>
	public bool isCompleteEvolution {
		get { return m_IsCompleteEvolution; }
	}

	/// <summary> 成長の物語を見終わった (メイン画面でレベルアップする) </summary>
	public bool isCompleteLevelUpProcess {
		get { return m_IsCompleteLevelUpProcess; }
	}

	public void GameStateUpdate (GameState state) {
		Debug.Log ("GameState: " + state);
		gameState = state;
	}

	public void GameModeUpdate (GameMode mode) {
		Debug.Log ("GameMode: " + mode);
		gameMode = mode;
	}

	public void SwitchExecuteEvolution (bool isExecute) {
		m_IsExecuteEvolution = isExecute;
	}

	public void SwitchIsCompleteEvolution (bool isComplete) {
		m_IsCompleteEvolution = isComplete;
	}

	public void SwitchIsCompleteLevelUpProcess (bool isComplete) {
		m_IsCompleteLevelUpProcess = isComplete;
	}
}
