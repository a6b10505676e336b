// The event, event points, game over and continue, tutorials; rules: oneShot callback lists, one death at a time.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game only through Player taps and simulated waits, then checks labels,
/// PersonalData and the game state; the waits give modals and scenes time to open or close, so a
/// shorter wait can leave a check looking at the old screen.
/// </summary>
public class EventTest
{
	/// <summary>
	/// Read again on every use, so each check sees the state after the waits before it.
	/// </summary>
	static GameStateManager.GameState State => SingletonMonoBehaviour<GameStateManager>.Instance.gameState;

	[Fact]
	public void InvestigationEventEndsInTheRewardOrIsCancelled()
	{
		var player = new Player().StartMainView();
		player.Tap("EventBtn");
		player.Wait(1);
		player.Tap("Tutorial");
		player.Wait(1);
		// Points start at 3, and a full stock shows 00:00 on the restore timer.
		Assert.Equal("残り捜査ポイント：3", Player.Text("GotoEventModal/EventPointLabel"));
		Assert.Equal("00:00", Player.Text("GotoEventModal/EventRestoreTimerLabel"));
		player.Tap("GotoEventSubmitBtn");
		player.Wait(2);
		// Submitting spends one point (3 to 2), closes the modal and opens the event select scene.
		Assert.Equal(2, PersonalData.playData.eventPoint);
		Assert.False(Player.IsActive("GotoEventModal"));
		Assert.Equal("コンビニ強盗", Player.Text("EventSelectScene(Clone)/EventNameLabel"));
		// StartsWith fixes only the rate to two decimals, whatever text follows it.
		Assert.StartsWith("殉職回避率（ノーマル）:50.00", Player.Text("EventSelectScene(Clone)/SurvivalRateLabel"));
		Assert.StartsWith("殉職回避率（レア）:80.00", Player.Text("EventSelectScene(Clone)/RareSurvivalRateLabel"));
		Assert.Equal(GameStateManager.GameState.EventScene, State);
		// Cancelling takes two taps, the cancel button and then the confirm button in the cancel
		// modal, and leads back to MainGame.
		player.Tap("EventCancelBtn");
		player.Wait(1);
		player.Tap("CancelEventBtn");
		player.Wait(2);
		Assert.False(Player.IsActive("EventSelectScene(Clone)") || Player.IsActive("EventCancelModal"));
		Assert.Equal(GameStateManager.GameState.MainGame, State);

		// Again with a point spent: the modal counts down to the next one.
		player.Tap("EventBtn");
		player.Wait(1);
		Assert.Equal("残り捜査ポイント：2", Player.Text("GotoEventModal/EventPointLabel"));
		// With one point spent, the timer counts down from ten minutes; the pattern accepts 09:50
		// to 09:59 to allow for the seconds waited since.
		Assert.Matches("^09:5[0-9]$", Player.Text("GotoEventModal/EventRestoreTimerLabel"));
		player.Tap("GotoEventSubmitBtn");
		player.Wait(2);
		Assert.Equal(1, PersonalData.playData.eventPoint);

		// Without the evidence: the unuseable modal, whose other button opens the evidence shop.
		player.Tap("EventSubmitBtn");
		player.Wait(1);
		player.Tap("Tutorial");
		player.Wait(1);
		Assert.False(Player.IsActive("EvidenceUseableModal"));
		Assert.Equal("evidence_01", GameObject.Find("EvidenceUnuseableModal/EvidenceImage").GetComponent<UISprite>().spriteName);
		player.Tap("GetEvidenceBtn");
		player.Wait(1);
		Assert.True(Player.IsActive("PowerUpMenue/EvidenceShop"));
		player.Tap("PowerUpMenue/EvidenceShop/CloseBtn");
		player.Wait(1);

		// With it (bought meanwhile): the useable modal; using it makes the rare death the one tried.
		PersonalData.UnlockEvidence("Evidence_01");
		// In these tests a -1 list always dies and a 1 list always survives, so the success below
		// proves the evidence moved the try from DeadlyList_01, which would kill, to
		// DeadlyList_02.
		PersonalData.GetDeadlyListFromKey("DeadlyList_01").survivalRateList = new[] { -1f };
		PersonalData.GetDeadlyListFromKey("DeadlyList_02").survivalRateList = new[] { 1f };
		PersonalData.playData.deadBonus = 1.5f;
		player.Tap("EventSubmitBtn");
		player.Wait(1);
		Assert.False(Player.IsActive("EvidenceUnuseableModal"));
		Assert.Equal("指紋", Player.Text("EvidenceUseableModal/EvidenceNameLabel"));
		player.Tap("EvidenceUseBtn");
		// 1.2 seconds falls inside the typing of the first line, so the label holds a non-empty
		// proper prefix of it, and one more second shows the whole line.
		player.Wait(1.2f);
		string[] lines = { "通報を受けて現場に急行した。", "犯人は裏口から逃げたらしい。", "足跡を追う。" };
		foreach (string line in lines) {
			string typed = Player.Text("EventStoryScene(Clone)/MessageLabel");
			Assert.True(typed.Length > 0 && typed.Length < line.Length && line.StartsWith(typed), typed);
			player.Wait(1);
			Assert.Equal(line, Player.Text("EventStoryScene(Clone)/MessageLabel"));
			// The tap moves on, and the short wait lets the next line start typing before the loop
			// checks it.
			player.Tap("StoryTapArea");
			player.Wait(0.1f);
		}
		player.Wait(1);
		Assert.True(Player.IsActive("EventSuccessScene(Clone)"));
		Assert.Equal(GameStateManager.GameState.EventSuccessScene, State);
		player.Wait(3);
		player.Tap("SuccessTapArea");
		player.Wait(2);
		Assert.False(Player.IsActive("EventSuccessScene(Clone)") || Player.IsActive("EventStoryScene(Clone)"));
		Assert.Equal(GameStateManager.GameState.MainGame, State);
		// The reward is 15 arrests and 20 DP.
		Assert.Equal(15, PersonalData.playData.arrestValue);
		Assert.Equal(20, PersonalData.playData.dekaPoint);
	}

	[Fact]
	public void WithoutPointsTheChargeModalSellsThemAndTheyComeBack()
	{
		var player = new Player().StartMainView();
		// This debug command sets eventPoint to 0 (see DebugMenuRunsEveryCommand), so the event
		// button opens the charge modal instead of the goto modal.
		player.Tap("UseAllEventPoint/Background");
		player.Tap("EventBtn");
		player.Wait(1);
		player.Tap("Tutorial");
		player.Wait(1);
		Assert.False(Player.IsActive("GotoEventModal"));
		Assert.Equal("捜査ポイント全回復:¥120", Player.Text("EventPointChargeModal/PriceLabel"));
		string countdown = Player.Text("EventPointChargeModal/EventRestoreTimerLabel");
		Assert.Matches("^09:5[0-9]$", countdown);
		// Read again two seconds later, the countdown must differ, which shows it keeps updating
		// while the modal stays open.
		player.Wait(2);
		Assert.NotEqual(countdown, Player.Text("EventPointChargeModal/EventRestoreTimerLabel"));

		player.Tap("EventPointPurchaseBtn");
		player.Wait(1);
		// The last product asked for is the point charge; unpaid, it ends in the cancel dialog,
		// whose text Player.Answer(true) returns.
		Assert.Equal("jp.example.game.eventpt", IABPlugin.Instance.Purchases.Last());
		Assert.Contains("購入キャンセル", Player.Answer(true));
		player.Wait(1);
		Assert.Equal(0, PersonalData.playData.eventPoint);
		Assert.True(Player.IsActive("EventPointChargeModal"));

		player.Tap("EventPointCancelBtn");
		player.Wait(1);
		Assert.False(Player.IsActive("EventPointChargeModal"));

		// Ten minutes away from the game: a point has come back at the next start.
		player.Tap("DataSave/Background");
		player.Restart();
		// Moving lastSaveTime back 600 seconds, the time for one point to return, turns 0 into 1
		// at the next start.
		PersonalData.playData.lastSaveTime -= 600;
		player.StartMainView();
		Assert.Equal(1, PersonalData.playData.eventPoint);
	}

	[Fact]
	public void ADeathEndsTheGenerationAndTheNextOneStartsAtLevelOne()
	{
		var player = new Player().StartMainView();
		// Character, level and arrests are fixed so the game-over and continue screens show known
		// texts, with 42 as the maximum.
		PersonalData.playData.characterID = 2;
		PersonalData.playData.lv = 2;
		PersonalData.playData.arrestValue = 42;
		// DebugDead dies of DeadlyList_18, and this -1 list makes that death certain.
		PersonalData.GetDeadlyListFromKey("DeadlyList_18").survivalRateList = new[] { -1f };
		player.Tap("DebugDead/Background");
		player.Wait(1.8f);
		Assert.Equal(GameStateManager.GameState.GameOver, State);
		string typed = Player.Text("GameOverTextLabel");
		// At 1.8 seconds the game-over line is still being typed (a non-empty proper prefix); two
		// seconds later it is complete.
		Assert.True(typed.Length > 0 && typed.Length < "ヒラ刑事　死す".Length && "ヒラ刑事　死す".StartsWith(typed), typed);
		player.Wait(2);
		Assert.Equal("ヒラ刑事　死す", Player.Text("GameOverTextLabel"));
		player.Tap("GameOverTapArea");
		player.Wait(2);
		player.Tap("Tutorial");
		player.Wait(1);
		Assert.Equal(GameStateManager.GameState.Continue, State);
		Assert.Equal("ノウハウの見すぎ", Player.Text("ContinueScene(Clone)/SummaryLabel"));
		Assert.Equal("ノウハウを見すぎた。", Player.Text("ContinueScene(Clone)/DescriptionLabel"));
		Assert.Equal("[ffcb00]42[-]件", Player.Text("ContinueScene(Clone)/MaxArrestValueLabel"));

		player.Tap("NewGameBtn");
		player.Wait(1);
		Assert.Equal("初めての殉職！\n検挙ボーナス +[ffcb00]5.0[-]%", Player.Text("ContinueModal/FirstTimeLabel"));
		Assert.Equal("ヒラ刑事\n+[ffcb00]20[-] DP", Player.Text("ContinueModal/CharacterLabel"));
		player.Tap("ContinueSubmitBtn");
		player.Wait(3);
		Assert.Equal(GameStateManager.GameState.MainGame, State);
		// Continuing starts generation 2 back at level 1, and dekaPoint holds the 20 DP the modal
		// offered.
		Assert.Equal(2, PersonalData.playData.generation);
		Assert.Equal(1, PersonalData.playData.lv);
		Assert.Equal(20, PersonalData.playData.dekaPoint);
		Assert.False(Player.IsActive("ContinueScene(Clone)"));
	}

	/// <summary>The tutorial on screen (sprite name), or null.</summary>
	static string Tutorial()
	{
		// A missing sprite gives null, which the tests compare with when no tutorial should show.
		GameObject sprite = GameObject.Find("TutorialLayer/Tutorial/TutorialSprite");
		return sprite == null ? null : sprite.GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void EachTutorialShowsOnceAndTheFlowGoesOn()
	{
		var player = new Player().StartMainView();
		// first tells Open whether a tutorial should show; Round runs twice around a restart, and
		// the second pass proves that cleared tutorials stay cleared.
		bool first = true;
		// The first time, the tutorial shows and what the button opens waits for it to close.
		void Open(string button, string tutorial, string opened = null)
		{
			player.Tap(button);
			player.Wait(1);
			Assert.Equal(first ? tutorial : null, Tutorial());
			if (first) {
				if (opened != null) {
					// What the button opens must stay inactive while the tutorial covers it.
					Assert.False(Player.IsActive(opened));
				}
				player.Tap("Tutorial");
				player.Wait(1);
			}
		}
		void Round()
		{
			Open("PowerUpBtn", "tutorial_power_up", "PowerUpMenue/PowerUp");
			Open("PowerUpMenue/PowerUp/EvidenceShopBtn", "tutorial_evidence");
			player.Tap("PowerUpMenue/EvidenceShop/CloseBtn");
			player.Wait(1);

			Open("EventBtn", "tutorial_event", "GotoEventModal");
			player.Tap("GotoEventCancelBtn");
			player.Wait(1);

			// The fever one stops time while it shows.
			Player.WaitFor(() => Player.IsActive("PoliceWomanLayer/PoliceWoman"), 60);
			player.Tap("PoliceWomanLayer/PoliceWoman");
			player.Wait(1);
			Assert.Equal(first ? "tutorial_fever" : null, Tutorial());
			// While the fever tutorial shows, time is stopped (timeScale 0), and the tap sets it
			// back to 1; in the second round time never stops.
			Assert.Equal(first ? 0f : 1f, Time.timeScale);
			if (first) {
				player.Tap("Tutorial");
			}
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Player.IsActive("FeverScene"));
		}
		Round();
		first = false;
		player.Restart();
		player.StartMainView();
		Round();
	}

	[Fact]
	public void ModalCloseCallbacksRunOnceUnlessKept()
	{
		var player = new Player().StartMainView();
		ModalManager modals = SingletonMonoBehaviour<ModalManager>.Instance;
		// WaitForModalClosed callbacks run once and are then dropped; callbacks added to
		// onFinished with EventDelegate.Add stay and run at every close.
		int once = 0, kept = 0, later = 0;
		modals.OpenModal("GotoEventModal");
		modals.WaitForModalClosed(() => once++);
		EventDelegate.Add(modals.onFinished, () => kept++);
		player.Wait(1);
		Assert.Equal(0, once + kept);
		player.Tap("GotoEventCancelBtn");
		player.Wait(1);
		Assert.Equal((1, 1), (once, kept));

		modals.OpenModal("GotoEventModal");
		modals.WaitForModalClosed(() => later++);
		player.Wait(1);
		player.Tap("GotoEventCancelBtn");
		player.Wait(1);
		// At the second close, kept runs again and later runs once, but once does not run.
		Assert.Equal((1, 2, 1), (once, kept, later));
	}

	[Fact]
	public void OneDeathAtATime()
	{
		var player = new Player().StartMainView();
		GameOverManager gameOver = SingletonMonoBehaviour<GameOverManager>.Instance;
		PersonalData.GetDeadlyListFromKey("DeadlyList_01").survivalRateList = new[] { 1f };
		PersonalData.GetDeadlyListFromKey("DeadlyList_02").survivalRateList = new[] { -1f };
		string ran = "";
		// TryGameOver returns whether the death came and runs one of its two callbacks: the 1 list
		// survives and the -1 list dies, and ran records their order.
		Assert.False(gameOver.TryGameOver("DeadlyList_01", () => ran += "dead ", () => ran += "alive "));
		Assert.True(gameOver.TryGameOver("DeadlyList_02", () => ran += "dead", () => ran += "alive"));
		Assert.Equal("alive dead", ran);

		// Two sudden deaths arrive before any frame passes, and only the first is taken.
		SingletonMonoBehaviour<GameManager>.Instance.GameOverSudden("DeadlyList_18");
		SingletonMonoBehaviour<GameManager>.Instance.GameOverSudden("DeadlyList_13");
		player.Wait(1);
		// Generation goes up once, only DeadlyList_18 joins the album, and a single animation
		// scene exists.
		Assert.Equal(2, PersonalData.playData.generation);
		Assert.True(PersonalData.GetDeadlyListFromKey("DeadlyList_18").IsOwned());
		Assert.False(PersonalData.GetDeadlyListFromKey("DeadlyList_13").IsOwned());
		Assert.Equal(1, GameObject.Find("GameOverAnimationSceneLayer").transform.childCount);
	}
}
