// The game's rules: play data bounds, tutorials, death rates, shop conditions, purchase status, API codes and the save file.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a new Player before reading PersonalData, and the assertions expect starting
/// values such as foodLv 1 and a nickname list holding only "Shinmai", so every test starts from
/// that fresh state.
/// </summary>
public class RulesTest
{
	[Fact]
	public void PlayDataKeepsItsValuesInsideTheGameData()
	{
		new Player();
		PlayData data = PersonalData.playData;
		// The setters clamp rather than reject: characterID stays within 1 to 5, so 0 reads back
		// as 1 and 99 as 5, and lv stays within 1 to maxLv.
		data.characterID = 0;
		Assert.Equal(1, data.characterID);
		data.characterID = 99;
		Assert.Equal(5, data.characterID);
		data.lv = 0;
		Assert.Equal(1, data.lv);
		data.lv = 99;
		Assert.Equal(PersonalData.maxLv, data.lv);
		// An eventPoint of 5 must read back as the cap, and -2 as 0.
		data.eventPoint = 5;
		Assert.Equal(PersonalData.EventPointMaxValue, data.eventPoint);
		data.eventPoint = -2;
		Assert.Equal(0, data.eventPoint);
		// deadBonus has a floor of 1.0, so 0.5 is raised to it, while spawnFoodLimit is held
		// between 5 and 10.
		data.deadBonus = 0.5f;
		Assert.Equal(1.0f, data.deadBonus);
		data.spawnFoodLimit = 1;
		Assert.Equal(5, data.spawnFoodLimit);
		data.spawnFoodLimit = 99;
		Assert.Equal(10, data.spawnFoodLimit);
	}

	[Fact]
	public void NickNameListStartsWithTheFirstCharacterAndIsACopy()
	{
		new Player();
		PlayData data = PersonalData.playData;
		Assert.Equal(new[] { "Shinmai" }, data.myNickNameList);
		// The getter hands out a copy, so adding to it leaves the stored list unchanged; only
		// AddNickNameList changes it, returning false for a name already held.
		data.myNickNameList.Add("Hira");
		Assert.DoesNotContain("Hira", data.myNickNameList);
		Assert.True(data.AddNickNameList("Hira"));
		Assert.False(data.AddNickNameList("Hira"));
		Assert.Contains("Hira", data.myNickNameList);
	}

	[Fact]
	public void TutorialClearsOnlyOnce()
	{
		new Player();
		int shown = 0;
		// The callback runs only on the first clear of a tutorial; clearing FEVER leaves EVENT
		// uncleared.
		PersonalData.ClearTutorial(TutorialMaster.FEVER, () => shown++);
		PersonalData.ClearTutorial(TutorialMaster.FEVER, () => shown++);
		Assert.Equal(1, shown);
		Assert.True(PersonalData.IsClearedTutorial(TutorialMaster.FEVER));
		Assert.False(PersonalData.IsClearedTutorial(TutorialMaster.EVENT));
	}

	[Fact]
	public void SurvivalRatesFollowTheClearCount()
	{
		new Player();
		// The same object, read again after each unlock, shows the new rates: 0.5, then 0.7, then
		// 0.9. beforeSurvivalRate lags one step behind. Three more unlocks leave both at the 0.9
		// cap.
		DeadlyList deadly = PersonalData.GetDeadlyListFromKey("DeadlyList_01");
		Assert.Equal(0.5f, deadly.survivalRate);
		Assert.Equal(0.5f, deadly.beforeSurvivalRate);
		PersonalData.UnlockDeadly("DeadlyList_01");
		Assert.Equal(0.7f, deadly.survivalRate);
		Assert.Equal(0.5f, deadly.beforeSurvivalRate);
		PersonalData.UnlockDeadly("DeadlyList_01");
		Assert.Equal(0.9f, deadly.survivalRate);
		Assert.Equal(0.7f, deadly.beforeSurvivalRate);
		for (int i = 0; i < 3; i++) {
			PersonalData.UnlockDeadly("DeadlyList_01");
		}
		Assert.Equal(0.9f, deadly.survivalRate);
		Assert.Equal(0.9f, deadly.beforeSurvivalRate);
		Assert.True(deadly.IsOwned());
	}

	[Fact]
	public void ShopRowsOpenOneLevelAhead()
	{
		new Player();
		// At foodLv 1 only the row one level ahead is open: foods[1] can be bought and foods[2]
		// cannot. Buying foods[1] raises foodLv to 2, which opens foods[2]. Buying numbers[1] sets
		// spawnFoodLimit to 7 and makes numbers[2] the next level, while numbers[0] is owned from
		// the start.
		var foods = PersonalData.commonResources.foodList;
		var numbers = PersonalData.commonResources.foodNumberList;
		Assert.Equal(1, PersonalData.playData.foodLv);
		Assert.True(foods[1].IsBuyable());
		Assert.False(foods[2].IsBuyable());
		Assert.True(numbers[1].IsNextLv());
		Assert.False(numbers[2].IsNextLv());
		Assert.True(foods[1].Get());
		Assert.Equal(2, PersonalData.playData.foodLv);
		Assert.True(foods[2].IsBuyable());
		Assert.True(numbers[1].Get());
		Assert.Equal(7, PersonalData.playData.spawnFoodLimit);
		Assert.True(numbers[2].IsNextLv());
		Assert.True(numbers[0].IsOwned());
	}

	[Fact]
	public void PaymentStatusDecidesGrantAndReceipt()
	{
		new Player();
		// Text that is not a number, and null, both parse to UNDEFINED. A number with no named
		// status, such as 999, is kept as a cast value.
		Assert.Equal(PaymentResponseStatus.UNDEFINED, PurchaseUtils.ParseToPaymentResponseStatus("abc"));
		Assert.Equal(PaymentResponseStatus.UNDEFINED, PurchaseUtils.ParseToPaymentResponseStatus(null));
		Assert.Equal((PaymentResponseStatus)999, PurchaseUtils.ParseToPaymentResponseStatus("999"));
		Assert.True(PurchaseUtils.IsSuccess(PurchaseUtils.ParseToPaymentResponseStatus("0")));
		Assert.True(PurchaseUtils.IsSuccess(PaymentResponseStatus.SUCCESS_RETRY));
		Assert.False(PurchaseUtils.IsSuccess(PaymentResponseStatus.ERR_RECEIPT_CHECK));
		Assert.True(PurchaseUtils.IsSuccess(PaymentResponseStatus.SANDBOX));
		// SANDBOX counts as success only while isDebugBuild is true, so turning the flag off makes
		// the same status fail.
		Debug.isDebugBuild = false;
		Assert.False(PurchaseUtils.IsSuccess(PaymentResponseStatus.SANDBOX));
		// A receipt-check error keeps the receipt, while order-id errors and UNDEFINED let it be
		// deleted.
		Assert.False(PurchaseUtils.IsErrorDeletableReceipt(PaymentResponseStatus.ERR_RECEIPT_CHECK));
		Assert.True(PurchaseUtils.IsErrorDeletableReceipt(PaymentResponseStatus.ERR_ORDER_ID));
		Assert.True(PurchaseUtils.IsErrorDeletableReceipt(PaymentResponseStatus.UNDEFINED));
	}

	[Fact]
	public void OnlyFailedCodeZeroIsSuccess()
	{
		new Player();
		// CheckApiFailed returns true for code 0, and false for 7 and for 200.
		Assert.True(Api.CheckApiFailed(0));
		Assert.False(Api.CheckApiFailed(7));
		Assert.False(Api.CheckApiFailed(200));
		// SearchFailedLabel gives "etc" for Success and for unknown codes, and the code's name for
		// other known codes. Factory returns null for request id 9.
		Assert.Equal("etc", Api.SearchFailedLabel(Api.FailedCode.Success));
		Assert.Equal("ERR_RECEIPT_CHECK", Api.SearchFailedLabel(Api.FailedCode.ERR_RECEIPT_CHECK));
		Assert.Equal("etc", Api.SearchFailedLabel((Api.FailedCode)12345));
		Assert.Null(Api.Factory((Api.RequestApi)9));
	}

	[Fact]
	public void SaveFileIsEncryptedAndLoadsBack()
	{
		var player = new Player();
		PersonalData.playData.dekaPoint = 1234;
		PersonalData.UnlockEvidence("Evidence_02");
		PersonalData.ClearTutorial(TutorialMaster.POWER_UP);
		// Field names and keys must not appear as plain text in the file. Restart reloads from it,
		// so the points, the evidence and the tutorial must all come back.
		SaveLoad.Save(PersonalData.playData);
		string file = File.ReadAllText(SaveLoad.FilePath);
		Assert.DoesNotContain("dekaPoint", file);
		Assert.DoesNotContain("Evidence_02", file);

		player.Restart();
		Assert.Equal(1234, PersonalData.playData.dekaPoint);
		Assert.True(PersonalData.IsOwnEvidence("Evidence_02"));
		Assert.True(PersonalData.IsClearedTutorial(TutorialMaster.POWER_UP));
	}
}
