/// <summary>
/// Values are spaced by 100. Stored ids must match these exactly.
/// </summary>
public enum TutorialMaster {
	GROWTH = 100,		//育成
	EVOLUTION = 200,	//進化
	EVENT = 300,		//イベント
	POWER_UP = 400,		//パワーアップ
	FEVER = 500,		//フィーバー
	NEW_GAME = 600,		//新ゲーム
	EVIDENCE = 700,		//ユージンの証拠
}
