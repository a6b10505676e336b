using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The main view's game rules: DP and shop purchases, arrests and exp with the growth they lead to,
/// event rewards, sudden deaths, the mask and in-app purchases. Progress is saved when it changes.
/// </summary>
public class GameManager : SingletonMonoBehaviour<GameManager> {

	private const TutorialMaster TUTORIAL_GROWTH = TutorialMaster.GROWTH;
	private const TutorialMaster TUTORIAL_EVOLUTION = TutorialMaster.EVOLUTION;

	[SerializeField]
	private ExpGaugeController expGaugeController;

	// 成長シーンへ向かう途中 (この間に得た経験値は次のレベルへ持ち越す)
	private bool isGrowing;

	private GameStateManager stateManager {
		get { return SingletonMonoBehaviour<GameStateManager>.Instance; }
	}

	void Start () {
		// 今の経験値と検挙数でゲージを描く
		DrawExpGauge(ExpGaugeController.minDuration, PersonalData.playData.exp, PersonalData.playData.arrestValue);
		ComeBackFromGrowth();
	}

	void Update () {
		// 進化モーダルで進化先を選び終わった
		if (stateManager.isCompleteEvolution) {
			stateManager.SwitchIsCompleteEvolution(false);
			ApplyRemaindExp();
		}
	}

	void OnApplicationQuit () {
		// 前回の保存から変わったものを終了時に保存する
		SaveLoad.Save(PersonalData.playData);
	}

	#region DP・アイテム

	/// <summary>
	/// With DP enough the cost is taken and the item unlocked; else onLackOfDP runs.
	/// </summary>
	public void BuyItem (IBuyableItem item, Action onLackOfDP) {
		int cost = item.GetCost();
		if (PersonalData.playData.dekaPoint < cost) {
			onLackOfDP();
			return;
		}
		PersonalData.playData.dekaPoint -= cost;
		item.Get();
		SaveLoad.Save(PersonalData.playData);
	}

	public void DPUpdate (int dp) {
		PersonalData.GainDP(dp);
		SaveLoad.Save(PersonalData.playData);
	}

	/// <summary>
	/// Unlocks the item (a new character's nickname on level-up); onUnlocked runs only when it was new.
	/// </summary>
	public void UnlockItem (IOwnableItem item, Action onUnlocked) {
		if (!item.Get()) { return; }
		SaveLoad.Save(PersonalData.playData);
		if (onUnlocked != null) {
			onUnlocked();
		}
	}

	#endregion

	#region 検挙数・成長

	/// <summary>
	/// Arrests: exp and arrestValue grow and the gauge animates over duration. Reaching the
	/// character's requireExp keeps the rest in remaindExp and starts the growth.
	/// </summary>
	public void GainExp (long exp, float duration) {
		PlayData data = PersonalData.playData;
		long tmpExp = data.exp;
		long tmpArrest = data.arrestValue;

		data.arrestValue += exp;
		if (isGrowing) {
			data.remaindExp += exp;
		} else {
			data.exp += exp;
		}
		bool isReached = ReachRequireExp();

		DrawExpGauge(duration, tmpExp, tmpArrest);
		SaveLoad.Save(data);

		if (isReached) {
			StartCoroutine(StartGrowth());
		}
	}

	public void GetEventSuccessReward (long exp, int dp) {
		Debug.Log(string.Format("捜査成功報酬: {0}件 {1}DP", exp, dp));
		DPUpdate(dp);
		GainExp(exp, ExpGaugeController.maxDuration);
	}

	void DrawExpGauge (float duration, long fromExp, long fromArrest) {
		expGaugeController.SetLevelMaster(duration, fromExp, fromArrest, PersonalData.playData.exp, PersonalData.playData.arrestValue);
	}

	/// <summary>
	/// The gauge stops full at requireExp; what is over goes to remaindExp for the next level.
	/// At the top level it stays full and no growth starts.
	/// </summary>
	bool ReachRequireExp () {
		PlayData data = PersonalData.playData;
		if (isGrowing || data.exp < PersonalData.requireExp) { return false; }
		if (data.lv >= PersonalData.maxLv) {
			data.exp = PersonalData.requireExp;
			return false;
		}
		data.remaindExp += data.exp - PersonalData.requireExp;
		data.exp = PersonalData.requireExp;
		isGrowing = true;
		return true;
	}

	IEnumerator StartGrowth () {
		// ゲージが満タンになり、モーダルが閉じるまで待つ
		while (expGaugeController.enabled || SingletonMonoBehaviour<ModalManager>.Instance.modalStateIsActive) {
			yield return null;
		}
		// 待つ間に殉職して経験値が戻っていたら成長しない
		if (PersonalData.playData.exp < PersonalData.requireExp) {
			isGrowing = false;
			yield break;
		}

		stateManager.growthState = PersonalData.characterData.evolutionFlg
			? GameStateManager.GrowthCondition.Evolution
			: GameStateManager.GrowthCondition.Normal;
		Debug.Log("成長開始: " + stateManager.growthState);

		if (PersonalData.ClearTutorial(TUTORIAL_GROWTH)) {
			SingletonMonoBehaviour<TutorialSceneManager>.Instance.StartTutorial(TUTORIAL_GROWTH, LoadGrowthView);
		} else {
			LoadGrowthView();
		}
	}

	/// <summary>
	/// A normal growth levels up here, so the story and the result show the character the player
	/// becomes; an evolution levels up in EvolutionModal.
	/// </summary>
	void LoadGrowthView () {
		if (stateManager.growthState == GameStateManager.GrowthCondition.Normal) {
			PersonalData.LevelUp(PersonalData.nextLv);
		}
		SingletonMonoBehaviour<LoadLevelManager>.Instance.LoadGrowthView();
	}

	/// <summary>
	/// Back from the growth scene: after a growth story the exp left over applies to the new level;
	/// a finished evolution story opens the evolution choice. Otherwise a full gauge (saved before
	/// a restart) grows now.
	/// </summary>
	void ComeBackFromGrowth () {
		if (stateManager.isCompleteLevelUpProcess) {
			stateManager.SwitchIsCompleteLevelUpProcess(false);
			ApplyRemaindExp();
		} else if (stateManager.isExecuteEvolution) {
			stateManager.SwitchExecuteEvolution(false);
			// 進化先を選ぶまでに得た経験値は次のレベルへ
			isGrowing = true;
			if (PersonalData.ClearTutorial(TUTORIAL_EVOLUTION)) {
				SingletonMonoBehaviour<TutorialSceneManager>.Instance.StartTutorial(TUTORIAL_EVOLUTION, OpenEvolutionModal);
			} else {
				OpenEvolutionModal();
			}
		} else if (ReachRequireExp()) {
			StartCoroutine(StartGrowth());
		}
	}

	void OpenEvolutionModal () {
		SingletonMonoBehaviour<ModalManager>.Instance.OpenModal("EvolutionModal");
	}

	/// <summary>
	/// After a level-up the exp left over from the last level becomes the new exp.
	/// </summary>
	void ApplyRemaindExp () {
		PlayData data = PersonalData.playData;
		Debug.Log(string.Format("レベルアップ: Lv{0} {1}", data.lv, PersonalData.characterData.nickName));
		data.exp = data.remaindExp;
		data.remaindExp = 0;
		isGrowing = false;
		bool isReached = ReachRequireExp();
		DrawExpGauge(ExpGaugeController.minDuration, 0, data.arrestValue);
		SaveLoad.Save(data);
		if (isReached) {
			StartCoroutine(StartGrowth());
		}
	}

	#endregion

	public void GameOverSudden (string deadlyKey) {
		SingletonMonoBehaviour<GameOverManager>.Instance.GameOver(deadlyKey);
	}

	public void ChangeStateToMainGame () {
		stateManager.GameStateUpdate(GameStateManager.GameState.MainGame);
	}

	public void Mask (bool show, string message) {
		SingletonMonoBehaviour<MaskManager>.Instance.Mask(show, message);
	}

	#region 課金

	public void StartPurchase (string productId) {
		SingletonMonoBehaviour<PurchaseManager>.Instance.Purchase(productId);
	}

	/// <summary>
	/// Buys the event point refill; done runs when the purchase ends, paid or not.
	/// </summary>
	public void StartPurchaseEventPt (Action done) {
		PurchaseManager purchaseManager = SingletonMonoBehaviour<PurchaseManager>.Instance;
		purchaseManager.onFinished = () => {
			SaveLoad.Save(PersonalData.playData);
			done();
		};
		purchaseManager.Purchase(PersonalData.commonResources.eventPtPurchase.productId);
	}

	public void StartPurchaseResume () {
		SingletonMonoBehaviour<PurchaseManager>.Instance.ResumePurchase();
	}

	#endregion
}
