/*
 * Runs debug commands picked by name from a GUI, each with a text argument. execute logs every
 * call, stops in non-debug builds, and otherwise hands the value to one static helper. The helpers
 * change saved player data, grant points or experience, drive the game-over managers, or show
 * dialogs and logs. A known command ends with a tap sound. An unknown name returns with no effect
 * and no sound.
 */
using UnityEngine;
using LitJson;

public class DebugCommand {

    /// <summary>
    /// GUI上で実行する文章
    /// </summary>
    /// <param name="method"></param>
    /// <param name="value"></param>
    public static void execute(string method, string value) {
		// The log comes before the debug-build check, so every call is logged, release builds
		// included.
		Debug.LogWarning(string.Format("DebugCommand Execute:{0} | {1}", method, value));
        if (!Debug.isDebugBuild) {
            return;
        }

        switch (method) {
			case "Initialize" :
				Initialize(value);
				break;
			case "AllPowerUp" :
				AllPowerUp(value);
				break;
			case "AllAlbum" :
				AllAlbum(value);
				break;
	        case "RecoverEventPoint":
		        RecoverEventPoint(value);
		        break;
			case "UseAllEventPoint":
				UseAllEventPoint(value);

				break;
	        case "GrowUp":
		        GrowUp(value);
		        break;

	        case "GainDp":
		        GainDp(value);
		        break;

			case "GainExp":
				GainExp(value);
				break;
	        case "DebugDead":
		        DebugDead(value);
		        break;
			case "TestNotification" :
				TestNotification(value);
				break;
			case "TestDialog" :
				TestDialog(value);
				break;
			case "ShowPaymentResumeReceipt":
				ShowPaymentResumeReceipt(value);
				break;
			case "DataSave" :
				DataSave(value);
				break;
	        case "ShowSaveData":
		        ShowSaveData(value);
		        break;

			case "CountUpApplicationStart":
				CountUpApplicationStart(value);
				break;

			case "SuccesiveLogin":
				SuccesiveLogin(value);
				break;
	        case "ResourcesUnloadUnusedAssets":
		        ResourcesUnloadUnusedAssets(value);
		        break;
			case "StartFeverMode":
	            StartFeverMode(value);
	            break;

			case "DebugGoogleAnarytics":
				DebugGoogleAnarytics(value);
				break;

			// Every matched case breaks and reaches the tap sound below; unmatched names return
			// here without it.
			default:
				return;
		}
		// If a helper throws, for example on a failed int.Parse, this sound is not played.
		AudioManager.Instance.PlaySE("se_tap");
	}


	/// <summary>
	/// Resets the personal data, then quits the application; the value is ignored.
	/// </summary>
	static void Initialize(string value) {
        Debug.Log("初期化");
        PersonalData.Renew();
		
		Application.Quit();
	}
	/// <summary>
	/// Unlocks every entry of six resource lists: characters, deadly, events, evidence, foods and
	/// food numbers. AllAlbum does only the first two.
	/// </summary>
	static void AllPowerUp(string value) {
		Debug.Log("AllPowerUp");
		foreach (var item in PersonalData.commonResources.characterList) {
			PersonalData.UnlockNickName( item.nickNamekey );
        }
        foreach (var item in PersonalData.commonResources.deadlyList) {
			PersonalData.UnlockDeadly( item.deadlyNameKey );
        }
        foreach (var item in PersonalData.commonResources.eventList) {
			PersonalData.UnlockEvent( item.eventKey );
        }
        foreach (var item in PersonalData.commonResources.evidenceList) {
			PersonalData.UnlockEvidence( item.evidenceNameKey );
        }
        foreach (var item in PersonalData.commonResources.foodList) {
			PersonalData.UnlockFood( item.foodNameKey );
        }
        foreach (var item in PersonalData.commonResources.foodNumberList) {
			PersonalData.UnlockFoodNumber( item.foodNumberKey );
		}
	}
	static void AllAlbum(string value) {
		Debug.Log("AllAlbum");
		foreach (var item in PersonalData.commonResources.characterList) {
			PersonalData.UnlockNickName( item.nickNamekey );
        }
        foreach (var item in PersonalData.commonResources.deadlyList) {
			PersonalData.UnlockDeadly( item.deadlyNameKey );
		}
	}

    static void GainDp(string value) {
        // GainDp, RecoverEventPoint, TestNotification, SuccesiveLogin and CountUpApplicationStart
        // parse value with int.Parse, so text that is empty or not a number throws.
        GameManager.Instance.DPUpdate(int.Parse(value));
    }

	static void RecoverEventPoint(string value) {
		PersonalData.RestoreEventTime(int.Parse(value));
	}

	/// <summary>
	/// Calls UseEventPoint again and again until eventPoint reads exactly 0; the value is ignored.
	/// </summary>
	static void UseAllEventPoint(string value) {
		while (PersonalData.playData.eventPoint != 0) {
			PersonalData.UseEventPoint();
		}
	}

    static void GrowUp(string value) {
		// needExp is the experience still missing for requireExp. Granting needExp - 1 stops one
		// point short: requireExp 100 and exp 40 give needExp 60, a gain of 59 and exp 99.
		long needExp = PersonalData.characterData.requireExp - PersonalData.playData.exp;
       GameManager.Instance.GainExp(needExp - 1, ExpGaugeController.maxDuration);
    }

	static void GainExp(string value) {
		// Parsed as long, so amounts beyond int range are accepted; text that is not a number
		// throws.
		GameManager.Instance.GainExp(long.Parse(value), ExpGaugeController.maxDuration);
	}

    static void DebugDead(string value) {
		BaseGameOverSuddenManager<DeadByTapSecretAreaManager>.Instance.TryDead();
    }

	static void TestNotification(string value) {
		FelloPushManager.Instance.TestNotification(int.Parse(value));
	}

	static void TestDialog(string value) {
		// The first dialog's answer picks one of two submit dialogs. Closing either one plays the
		// tap sound.
		DialogManager.Instance.ShowSelectDialog("テスト", "テストです。よろしいですか？", (bool isOK) => {
			if (isOK) {
				DialogManager.Instance.ShowSubmitDialog("OK", (bool isOK2) => {
					AudioManager.Instance.PlaySE("se_tap");
				});
			} else {
				DialogManager.Instance.ShowSubmitDialog("Cansel", "Canselされました", (bool isOK2) => {
					AudioManager.Instance.PlaySE("se_tap");
				});
			}
		});
	}

	static void ShowPaymentResumeReceipt(string value) {
		var prefSys = new PrefSys();
		// Reads the stored coin receipt, with empty text as the default. The dialog shows a
		// fallback text when nothing is stored.
		var receipt = prefSys.getstring(prefSys.coinReceipt, string.Empty);
		Debug.Log("未検証レシート:" + receipt);
		Utils.ShowSubmitDialog("未検証レシート", (receipt != string.Empty) ? receipt : "なし");
	}

	static void DataSave(string value) {
		SaveLoad.Save( PersonalData.playData );
	}

	static void ShowSaveData(string value) {
		// Serializes the whole playData with LitJson so that it appears both in the log and in a
		// dialog.
		var saveData = JsonMapper.ToJson(PersonalData.playData);
		Debug.Log(saveData);
		Utils.ShowSubmitDialog("セーブデータ表示", saveData);
	}

	static void CountUpApplicationStart(string value) {
		// int.Parse(value) is evaluated again on each loop test. SetTryDead runs value times: "3"
		// gives three calls, and "0" gives none.
		for (int i = 0; i < int.Parse(value); i++)
		{
			BaseGameOverSuddenManager<DeadByApplicationStartManager>.Instance.SetTryDead();
		}
	}

	static void SuccesiveLogin(string value){
		// The count is written before SetTryDead runs, so that call sees the new value in
		// playData.
		PersonalData.playData.extraCount.successiveLoginDayCount = int.Parse(value);
		BaseGameOverSuddenManager<DeadBySuccesiveLoginManager>.Instance.SetTryDead();
	}

	static void ResourcesUnloadUnusedAssets(string value)
	{
		Resources.UnloadUnusedAssets();
	}

	static void StartFeverMode(string value)
	{
		SingletonMonoBehaviour<FeverSceneManager>.Instance.RandomEncount();
	}

	static void DebugGoogleAnarytics(string value) {
		// Sends a fixed debug purchase with amount 10; the value is ignored.
		GAManager.Instance.TrackPurchase("debug_product",10);
	}
}
