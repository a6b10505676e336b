/*
 * Gives static access to the player's saved play data and to the game's master resources, and
 * holds the rules that change that data. playData is loaded from SaveLoad on first access and then
 * reconciled with the master deadly list. commonResources is loaded once from Resources and then
 * cached. Lookup helpers search the master lists by id or key, while the unlock, level and point
 * methods change playData in place; ResetContinue also saves the result right away. Rate
 * properties turn counts into fractions, and the matching string properties format them as
 * percentages with one decimal place.
 */
using System;
using System.Linq;
using UnityEngine;
using LitJson;

public class PersonalData
{
	private static PersonalData _instance = null;

	/// <summary>
	/// The instance is created lazily on first use. It is needed only for instance members such as
	/// randomEventFromMyList, since everything else is static.
	/// </summary>
	public static PersonalData Instance {
		get {
			if (_instance == null) {
				_instance = new PersonalData ();
			}
			return _instance;
		}
	}

	//基準データであるbaseExpのレート値
	public const long baseExpRate = 1;

	public static float rateExp {
		get {
			// Fraction of a level per exp point; a requireExp of 200 gives 0.005.
			return 1.0f / (float)requireExp;
		}
	}

	public static long requireExp {
		get {
			return characterData.requireExp;
		}
	}

	public static PlayData playData {
		get {

			// On first access this loads the save and then runs DeadlyEventInitialize. _playData
			// is already set at that point, so that method's own playData reads do not reload the
			// save.
			if (_playData == null) {
				_playData = SaveLoad.Load ();
				DeadlyEventInitialize ();
			}



			return _playData;
		}
	}

	/// <summary>
	/// Extras the dead bonus.
	/// </summary>
	public static float extraDeadBonus {
		get {
			// deadBonus is a multiplier; a value of 1.25 gives 0.25 here, and extraDeadBonusString
			// shows it as "25.0".
			return playData.deadBonus - 1.0f;
		}
	}
	/// <summary>
	/// Extras the dead bonus string.
	/// </summary>
	public static string extraDeadBonusString {
		get {
			return (extraDeadBonus * 100.0f).ToString ("0.0");
		}
	}

	/// <summary>
	/// 事件死人の数
	/// </summary>
	public static int deadClearCount {
		get {
			return playData.myDeadlyList.Count (x => x.cleared);
		}
	}

	/// <summary>
	/// 事件死人のコンプリート率
	/// </summary>
	public static float deadCompleteRate { 

		get {
			// Cleared entries divided by the size of the master list; 3 cleared out of 12 gives
			// 0.25, shown as "25.0".
			return (float)deadClearCount / (float)commonResources.deadlyList.Count;
		}
	}

	/// <summary>
	/// 事件死人のコンプリート率テキスト
	/// </summary>
	public static string deadCompleteRateString {
		get {
			return (deadCompleteRate * 100.0f).ToString ("0.0");
		}
	}

	/// <summary>
	/// ニックネームのコンプリート率
	/// </summary>
	public static float nickNameCompleteRate {
		get {
			// Ex characters count as owned in both numerator and denominator; with 4 nicknames, 2
			// ex characters and 10 characters the rate is 6 / 12 = 0.5.
			float ret = (float)playData.myNickNameList.Count + (float)commonResources.exCharacterList.Count;
			float max = (float)commonResources.characterList.Count + (float)commonResources.exCharacterList.Count;
			return ret / max;
		}
	}

	/// <summary>
	/// ニックネームのコンプリート率テキスト
	/// </summary>
	public static string nickNameComplateRateString {
		get {
			return (nickNameCompleteRate * 100.0f).ToString ("0.0");
		}
	}

	public const int showInterAdsInterval = 3;

	/// <summary>
	/// ゲーム起動時の死人リスト初期化処理
	/// 
	/// </summary>
	public static void DeadlyEventInitialize ()
	{
		// Adds an empty MyDeadlyList entry for every master key the save lacks, so key lookups in
		// myDeadlyList, such as in UnlockDeadly, find every master entry. Existing entries are
		// left untouched.
		foreach (var deadly_list in commonResources.deadlyList) {
			var item = deadly_list;
			var result = playData.myDeadlyList.Find (x => {
				return x.deadlyNameKey == item.deadlyNameKey;
			});
			if (result == null) {
				Debug.LogError ("結果が見つかりませんでした。");
				Debug.LogError (item.deadlyNameKey);
				playData.AddMyDeadlyList (new MyDeadlyList {
					deadlyNameKey = item.deadlyNameKey
				});
			}
		}
		
	}




	#region
	private static CommonResources _commonResources;
	private static PlayData _playData = null;

	/// <summary>
	/// リセットメソッド
	/// </summary>
	public static void Renew ()
	{
		// Only debug builds replace the data. The new PlayData skips DeadlyEventInitialize,
		// because _playData is no longer null.
		if (Debug.isDebugBuild) {
			_playData = new PlayData ();
		}
	}


	/// <summary>
	/// ランダムなイベントデータを返す
	/// </summary>
	/// <value>The random event list.</value>
	public EventList randomEventFromMyList {
		get {
			//取得したイベント一覧をランダムに返す
			var index = UnityEngine.Random.Range (0, playData.myEventList.Count);
			// The integer form of Random.Range excludes its upper bound, so index falls in
			// 0..Count-1.
			return GetMyEventDataFromIndex (index);
		}
	}

	/// <summary>
	/// キャラクターデータ
	/// </summary>
	/// <value>The character data.</value>
	public static CharacterList characterData {
		get {
			// Returns null when no master entry matches playData.characterID. requireExp, the
			// story lookups and nextLv all read through this property.
			return commonResources.characterList.Find (find => {
				return find.id == playData.characterID;
			});
		}
		
	}
	
	/// <summary>
	/// 成長物語
	/// </summary>
	/// <value>The grow up story.</value>
	public static DramaStory growUpStory {
		get {
			return commonResources.growUpStory.Find (find => {
				return find.nickNameKey == characterData.nickNamekey;
			});
		}
	}
	
	/// <summary>
	/// 進化物語
	/// </summary>
	/// <value>The evolution story.</value>
	public static DramaStory evolutionStory {
		get {
			return commonResources.evolutionStory.Find (find => {
				return find.nickNameKey == characterData.nickNamekey;
			});
		}
	}

	public static CommonResources commonResources {
		get {
			if (_commonResources == null) {
				// The asset named CommonResources is loaded from Resources once and then cached.
				_commonResources = Resources.Load<CommonResources> ("CommonResources");
			}
			return _commonResources;
		}
	}

	

	public static int nextLv {
		get {
			//最初のIDを取得する
			int id = commonResources.characterList.First ().id;
			var item = commonResources.characterList.Find (x => {
				return x.id == characterData.id + 1;
			});
			if (item != null) {
				id = item.id;
			}
			return id;
		}
	}

	
	public static int maxLv {
		get {
			// Counts distinct lv values rather than entries; six entries with levels 1, 1, 2, 2,
			// 3, 3 give 3.
			return commonResources.characterList.Select (x => x.lv).Distinct ().Count ();
		}
	}

	/// <summary>
	/// 進化に必要なデータ
	/// </summary>
	/// <value>The evolution list.</value>
	public static EvolutionList evolutionList {
		get {
			return commonResources.evolutionList.Find (find => {
				return find.nickNameKey == characterData.nickNamekey;
			});
		}
	}

	#endregion


	#region ユーザー情報メソッド

	public static string GenerateUUID ()
	{
		// Returns the stored uuid when present. A newly generated GUID is returned without being
		// written to playData here.
		if (playData.uuid != null) {
			return playData.uuid;
		}
		Guid guid = Guid.NewGuid ();
		return guid.ToString ();
	}

	public static string GenerateUserHash (string uuid)
	{
		// Passes uuid plus Config.SECURITY_SALT through Utils.Md5. NetworkManager sends the result
		// as the User-Hash header.
		string hash = string.Format ("{0}", Utils.Md5 (uuid + Config.SECURITY_SALT));
		Debug.Log ("GenerateUserHash");
		return hash;
	}

	/// <summary>
	/// Idから、キャラクタ情報が欲しいときはコレ
	/// </summary>
	/// <returns>The chara data from identifier.</returns>
	/// <param name="id">Identifier.</param>
	public static CharacterList GetCharaDataFromId (int id)
	{
		return commonResources.characterList.Find (find => {
			return find.id == id;
		});
	}
	
	
	/// <summary>
	/// KeyからキャラクターDataを取得する
	/// </summary>
	/// <returns>The chara data from key.</returns>
	/// <param name="nickNameKey">Nick name key.</param>
	public static CharacterList GetCharaDataFromKey (string nickNameKey)
	{
		return commonResources.characterList.Find (find => {
			return find.nickNamekey == nickNameKey;
		});
	}

	/// <summary>
	/// 興信所のイベントの文章の取得
	/// </summary>
	/// <returns>The my event data from index.</returns>
	/// <param name="i">The index.</param>
	public static EventList GetMyEventDataFromIndex (int i)
	{
		return commonResources.eventList.Find (find => {
			return find.eventKey == playData.myEventList [i];
		});
	}


	/// <summary>
	/// My deadly list from key.
	/// </summary>
	/// <returns>The my deadly list from key.</returns>
	/// <param name="deadlyNameKey">Deadly name key.</param>
	public static MyDeadlyList GetMyDeadlyListFromKey (string deadlyNameKey)
	{
		var item = playData.myDeadlyList.Find (find => {
			return find.deadlyNameKey == deadlyNameKey;
		});
		Debug.Log ("結果は:" + item.deadlyNameKey);
		return item;
	}

	/// <summary>
	/// My evidence list from key.
	/// </summary>
	/// <returns>The my evidence list from key.</returns>
	/// <param name="key">Key.</param>
	public static bool IsOwnEvidence (string key)
	{
		var ret = false;
		// Find on a string list yields null when the key is absent, and the check below turns that
		// into false.
		var m = playData.myEvidenceList.Find (x => {
			return x == key;
		});
		if (m != null) {
			ret = true;
		}

		return ret;

	}

	/// <summary>
	/// 事件死人のリストから検索する
	/// </summary>
	/// <returns>The deadly list from key.</returns>
	/// <param name="deadlyNameKey">Deadly name key.</param>
	public static DeadlyList GetDeadlyListFromKey (string deadlyNameKey)
	{
		return commonResources.deadlyList.Find (find => {
			return find.deadlyNameKey == deadlyNameKey;
		});
	}


	/// <summary>
	/// KeyからEvidenceListを取得する
	/// </summary>
	/// <returns>The evidence list from key.</returns>
	/// <param name="key">Key.</param>
	public static EvidenceList GetEvidenceListFromKey (string key)
	{
		return commonResources.evidenceList.Find (find => {
			return find.evidenceNameKey == key;
		});
	}
	

	#endregion

	/// <summary>
	/// 生存チャレンジできるかどうかのメソッド
	/// </summary>
	/// <param name="key">Key.</param>
	public static bool TrySurvivalChallenge (string key)
	{
		var deadly = GetDeadlyListFromKey (key);

		// The float form of Random.Range includes both ends, so rand lies in 0..1 before
		// Utils.ToRoundDown is applied with 2.
		var rand = UnityEngine.Random.Range (0.0f, 1.0f);
		rand = Utils.ToRoundDown (rand, 2);

		Debug.LogError (string.Format ("生存率は:{0} | ランダム値は:{1}", deadly.survivalRate, rand));

		// Succeeds when the master survival rate reaches rand; a rate of 0.30 passes with rand
		// 0.27 and fails with rand 0.31.
		return deadly.survivalRate >= rand;
	
	}
	
	//DP加算
	public static void PresentDP (int dp)
	{
		playData.dekaPoint += dp;
	}

	//スタミナを減らす
	public static void UseEventPoint ()
	{
		// Decrements by one, then tells the push manager, so its notification follows the new
		// count.
		playData.eventPoint -= 1;
		//プッシュ通知更新
		FelloPushManager.Instance.UpdateEventPt ();
	}

	//スタミナを増やす
	public static void RestoreEventTime (int point)
	{
		int ret = playData.eventPoint + point;

		// Caps the total at EventPointMaxValue; 2 points plus 5 gives 3.
		if (ret > EventPointMaxValue) {
			ret = EventPointMaxValue;
		}
		playData.eventPoint = ret;
	}

	/// <summary>
	/// 継続する
	/// </summary>
	public static void ResetContinue ()
	{
		//世代カウントを増やす
		playData.generation++;
		
		// Raises generation, restarts at the first character entry and its level, then saves at
		// once.
		playData.characterID = commonResources.characterList.First ().id;
		
		playData.lv = commonResources.characterList.First ().lv;
		
		playData.exp = 0;
		
		playData.remaindExp = 0;
		//ここだけ割と早い段階でアレストゲージ処理をやっているので、リセットしておく
		playData.arrestValue = 0;
		SaveLoad.Save (playData);
	}

	public static void LevelUp (int id)
	{
		// Raises lv, switches to the given character id and clears exp. It then passes that
		// character's master entry to GameManager.UnlockItem.
		playData.lv++;
		playData.characterID = id;
		playData.exp = 0;
		//アンロック探索
		var item = commonResources.characterList.Find (x => {
			return x.id == playData.characterID;
		});
		GameManager.Instance.UnlockItem (item, null);
	}

	//経験値を0に戻す
	public static void ResetExp ()
	{
		playData.exp = 0;
	}
	#region アンロックメソッド

	//事件死人の経験値ボーナス取得処理
	private static bool GainDeadlyExpBonus (string deadlyNameKey)
	{
		DeadlyList deadly = commonResources.deadlyList.Find (x => {
			return x.deadlyNameKey == deadlyNameKey;
		});

		// clearBonus is added to the multiplier each time this runs; UnlockDeadly calls it only on
		// a first clear.
		playData.deadBonus += deadly.clearBonus;
		return true;
	}

	public static void GainDP (int dp)
	{
		playData.dekaPoint += dp;	
	}
	
	//事件死人のデル花ポイントボーナス取得処理 
	private static bool GainDeadlyDPBonus ()
	{
		// deadlyDP is read from the current character's entry, so the reward depends on which
		// character the player has.
		playData.dekaPoint += characterData.deadlyDP;
		return true;
	}
	
	//事件死人のアンロック処理
	public static bool UnlockDeadly (string deadlyNameKey)
	{
		// DP is granted on every call, even when no entry matches the key. The exp bonus is
		// granted only on the first clear of a key, while clearedNum counts every clear. Returns
		// true only when some entry matched.
		var changedCount = 0;
		//デル花の取得
		GainDeadlyDPBonus ();
		playData.myDeadlyList.ForEach (x => {
			if (x.deadlyNameKey == deadlyNameKey) {
				//初クリアかどうかの判定
				if (!x.cleared) {
					x.cleared = true;
					//経験値ボーナス処理
					GainDeadlyExpBonus (x.deadlyNameKey);
				}
				x.clearedNum++;
				changedCount++;
			}
		});
		return changedCount > 0;
	}
	
	//ニックネームのアンロック処理
	public static bool UnlockNickName (string nickNameKey)
	{
		return playData.AddNickNameList (nickNameKey);
	}
	
	//EVENTのアンロック
	public static bool UnlockEvent (string eventKey)
	{
		return playData.addEventList (eventKey);
	}
	
	/// <summary>
	/// Evidencelist
	/// </summary>
	/// <returns>The evidence.</returns>
	/// <param name="evidenceKey">Evidence key.</param>
	public static bool UnlockEvidence (string evidenceKey)
	{
		return playData.addEvidenceList (evidenceKey);
	}
	
	//提供食物のアンロック処理
	public static bool UnlockFood (string foodKey)
	{
		return playData.AddFoodList (foodKey);
	}

	//提供食物のレベル上限解放処理
	public static void UpdateFoodLv ()
	{
		// Keeps the master foods the player owns and stores the highest level among them; with
		// none owned, foodLv becomes 0.
		var avilableList = commonResources.foodList.FindAll (x => {
			return playData.myFoodList.Contains (x.foodNameKey);
		});
		//最大レベルを保持する
		var maxLevel = 0;
		
		avilableList.ForEach (x => {
			maxLevel = Mathf.Max (maxLevel, x.level);
		});
		playData.foodLv = maxLevel;
	}

	/// <summary>
	/// Unlocks the food number.
	/// </summary>
	/// <returns><c>true</c>, if food number was unlocked, <c>false</c> otherwise.</returns>
	/// <param name="foodNumberKey">Food number key.</param>
	public static bool UnlockFoodNumber (string foodNumberKey)
	{
		// An unknown key returns false. The level only ever rises: with foodNumberLv at 2, an item
		// of lv 3 updates both the level and spawnFoodLimit, while lv 2 or lower returns false.
		var item = commonResources.foodNumberList.Find (x => {
			return x.foodNumberKey == foodNumberKey;
		});
		
		//不正な値が来た場合にはreturn
		if (item == null) {
			return false;
		}
		//現在のレベルよりも小さい場合か、対象のアンロックデータがない場合
		if (playData.foodNumberLv >= item.lv) {
			return false;
		}
		//レベルを更新する。
		playData.foodNumberLv = item.lv;
		//新しい値をデータに入れ込む。
		playData.spawnFoodLimit = item.number;
		return true;
	}

	#endregion


	#region チュートリアルプレイ周り

	public static void ClearTutorial (TutorialMaster t, Action callback_success)
	{
		var status = playData.tutorialStatus.ClearTutorial (t);
		// callback_success runs only when ClearTutorial reports true.
		if (status) {
			callback_success ();
		}
	}
	
	public static bool ClearTutorial (TutorialMaster t)
	{
		return playData.tutorialStatus.ClearTutorial (t);
	}

	public static bool IsClearedTutorial (TutorialMaster t)
	{
		return playData.tutorialStatus.IsClear (t);
	}

	#endregion

	#region プッシュ通知


	/// <summary>
	/// Flips the stored setting and passes the new value to the push manager.
	/// </summary>
	public static void SwitchConfigNotificationIsEnable ()
	{
		//切り替え
		playData.configNotificationIsEnable = !playData.configNotificationIsEnable;
		FelloPushManager.Instance.SetNotificationsEnabled (playData.configNotificationIsEnable);
	}

	#endregion


	/// <summary>
	/// Updates the login day count.
	/// 連続ログインチェックの初期化処理
	/// </summary>
	public static bool UpdateLoginDayCount ()
	{
		var isSuccessiveLogin = false;
		var now = DateTime.Now;


		//昨日の日付を取得する
		var yesterday = int.Parse (now.AddDays (-1).ToString ("yyyyMMdd"));
		// Days are compared as yyyyMMdd integers. A last login on the previous calendar day
		// extends the streak and returns true. A last login on any other day resets the streak to
		// 1. A second login on the same day leaves it unchanged. lastLoginAt is updated in every
		// case.
		if (yesterday == int.Parse (playData.extraCount.lastLoginAt.ToString ("yyyyMMdd"))) {
			//昨日と日付が等しかったら連続ログイン日数を加算する。
			playData.extraCount.successiveLoginDayCount += 1;
			isSuccessiveLogin = true;
		} else if (now.Date != playData.extraCount.lastLoginAt.Date) {
			//一日以上空いたら連続ログイン日数を1日目に戻す。
			playData.extraCount.successiveLoginDayCount = 1;
		}
		//現在のログイン時刻を記録する。
		playData.extraCount.lastLoginAt = now;
		return isSuccessiveLogin;
	}


	/// <summary>
	/// Increments the eat anpan count.
	/// </summary>
	public static void IncrementEatAnpanCount ()
	{
		playData.extraCount.eatAnpanCount += 1;
	}

	/// <summary>
	/// Increments the application start count.
	/// </summary>
	public static void IncrementApplicationStartCount ()
	{
		playData.extraCount.applicationStartCount += 1;
	}

	/// <summary>
	/// Upper bound used by RestoreEventTime.
	/// </summary>
	public const int EventPointMaxValue = 3;

	public const float FEVER_DURATION = 15.0f;
}
