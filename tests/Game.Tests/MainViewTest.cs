// The main view (sudden deaths, fever, notifications, screenshot and share, ads, analytics, its pieces), and the rules of the sudden deaths (thresholds, launch queue) and the interstitial.
using System;
using System.IO;
using System.Linq;
using RenreVik;
using UnityEngine;
using Xunit;

/// <summary>
/// Most tests follow one pattern: Dies makes a death certain, a trigger fires it, and AssertDiedOf
/// checks after a simulated second that it reached the album and that a death animation scene
/// exists.
/// </summary>
public class MainViewTest
{
	static void Dies(string key)
	{
		// A -1 survival list makes the death certain once its trigger fires.
		PersonalData.GetDeadlyListFromKey(key).survivalRateList = new[] { -1f };
	}

	static void AssertDiedOf(string key)
	{
		// A second of frames runs first, so the death has been handled before the checks.
		Host.Run(1);
		Assert.True(PersonalData.GetDeadlyListFromKey(key).IsOwned(), key + " is not in the album");
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<GameOverAnimationScene>());
	}

	static void DiesOf(string key, Action<Player> trigger)
	{
		// A new Player on each call starts every death from the main view.
		var player = new Player().StartMainView();
		Dies(key);
		trigger(player);
		AssertDiedOf(key);
	}

	[Fact]
	public void EachSuddenDeathComesFromItsTrigger()
	{
		DiesOf("DeadlyList_18", player => player.Tap("SecretArea/Container"));
		DiesOf("DeadlyList_15", player => {
			// Starting from zero, the hundredth try brings the count to 100, where the thresholds
			// test shows the anpan death firing (98 is safe, the next try dies).
			for (int i = 0; i < 100; i++) {
				DeadByAnpanManager.Instance.TryDead();
			}
		});
		DiesOf("DeadlyList_13", player => {
			// Nine share modals are opened and closed, then a tenth screenshot follows; the
			// thresholds test shows the tenth camera try is the fatal one.
			for (int i = 0; i < 9; i++) {
				player.Tap("ScreenShotBtn");
				player.Wait(0.5f);
				player.Tap("ShareModalCloseBtn");
				player.Wait(0.5f);
			}
			player.Tap("ScreenShotBtn");
		});
		DiesOf("DeadlyList_14", player => {
			// Each pass swings the acceleration from +10 to -10 on x, one second apart, 18 times
			// in all.
			for (int i = 0; i < 18; i++) {
				Input.acceleration = new Vector3(10, 0, 0);
				player.Wait(1);
				Input.acceleration = new Vector3(-10, 0, 0);
				player.Wait(1);
			}
		});
		DiesOf("DeadlyList_16", player => {
			// She appears after 60 seconds; tapping her and the fever tutorial starts the fever,
			// and 50 mirror ball taps reach the count at which the thresholds test shows the
			// death.
			player.Wait(60);
			player.Tap("PoliceWomanLayer/PoliceWoman");
			player.Tap("TutorialLayer/Tutorial");
			for (int i = 0; i < 50; i++) {
				player.Tap("MirrorBall");
			}
		});
	}

	[Fact]
	public void LaunchCountsDieInTheMainView()
	{
		var player = new Player();
		Dies("DeadlyList_20");
		// The count 717 turns to 718 at this start, the count that dies in the thresholds test;
		// the death is held on the title and fires only once the main view opens.
		PersonalData.playData.extraCount.applicationStartCount = 717;
		player.Start();
		player.Wait(1);
		Assert.False(PersonalData.GetDeadlyListFromKey("DeadlyList_20").IsOwned());
		player.Tap("ReplayWindow");
		player.Tap("ScrollWindow");
		player.Tap("TitleStartBtn");
		player.Wait(1);
		AssertDiedOf("DeadlyList_20");

		player = new Player();
		Dies("DeadlyList_17");
		// A nine-day streak with a login yesterday makes this start the tenth day, the streak that
		// dies.
		PersonalData.playData.extraCount.successiveLoginDayCount = 9;
		PersonalData.playData.extraCount.lastLoginAt = DateTime.Now.AddDays(-1);
		player.StartMainView();
		AssertDiedOf("DeadlyList_17");
	}

	[Fact]
	public void SuddenDeathsWaitForTheirCountsAndTheQueueStopsAtTheFirstDeath()
	{
		new Player().StartMainView();
		foreach (string key in new[] { "DeadlyList_13", "DeadlyList_15", "DeadlyList_16", "DeadlyList_17", "DeadlyList_20" }) {
			Dies(key);
		}
		ExtraCount counts = PersonalData.playData.extraCount;
		// The anpan count starts at 98: the first try is safe and the second dies.
		counts.eatAnpanCount = 98;
		Assert.False(DeadByAnpanManager.Instance.TryDead());
		Assert.True(DeadByAnpanManager.Instance.TryDead());
		// The camera death comes on the tenth try.
		for (int i = 1; i < 10; i++) {
			Assert.False(DeadByCameraManager.Instance.TryDead());
		}
		Assert.True(DeadByCameraManager.Instance.TryDead());
		// CountStart resets the mirror ball count: 49 safe tries, the 50th dies, and after another
		// CountStart the next try is safe again.
		DeadByTapMirrorBallManager.Instance.CountStart();
		for (int i = 1; i < 50; i++) {
			Assert.False(DeadByTapMirrorBallManager.Instance.TryDead());
		}
		Assert.True(DeadByTapMirrorBallManager.Instance.TryDead());
		DeadByTapMirrorBallManager.Instance.CountStart();
		Assert.False(DeadByTapMirrorBallManager.Instance.TryDead());
		// These counts are set before each call and not increased by it: 717 is safe and 718 dies,
		// 9 is safe and 10 dies.
		counts.applicationStartCount = 717;
		Assert.False(DeadByApplicationStartManager.Instance.TryDead());
		counts.applicationStartCount = 718;
		Assert.True(DeadByApplicationStartManager.Instance.TryDead());
		counts.successiveLoginDayCount = 9;
		Assert.False(DeadBySuccesiveLoginManager.Instance.TryDead());
		counts.successiveLoginDayCount = 10;
		Assert.True(DeadBySuccesiveLoginManager.Instance.TryDead());

		// Queued: a start that lives, a login streak that dies, then an anpan that would count one more.
		GameOverSuddenQueue queue = BaseSingleton<GameOverSuddenQueue>.Instance;
		counts.applicationStartCount = 1;
		counts.eatAnpanCount = 0;
		queue.EnQueue(DeadByApplicationStartManager.Instance);
		queue.EnQueue(DeadBySuccesiveLoginManager.Instance);
		queue.EnQueue(DeadByAnpanManager.Instance);
		// The queue runs in order and stops at the first death: a start count of 1 is safe, the
		// 10-day streak dies, so the anpan manager never runs and its count stays 0.
		Assert.True(queue.ExecuteAll());
		Assert.Equal(0, counts.eatAnpanCount);
		// The second run returns false and counts one anpan; the third changes nothing, so nothing
		// that dies or counts is left in the queue.
		Assert.False(queue.ExecuteAll());
		Assert.Equal(1, counts.eatAnpanCount);
		Assert.False(queue.ExecuteAll());
		Assert.Equal(1, counts.eatAnpanCount);
	}

	[Fact]
	public void PoliceWomanBringsTheFeverAndLeavesAfterIt()
	{
		var player = new Player().StartMainView();
		// She is still absent at 55 seconds and present at 60.
		player.Wait(55);
		Assert.False(Player.IsActive("PoliceWomanLayer/PoliceWoman"));
		player.Wait(5);
		Assert.True(Player.IsActive("PoliceWomanLayer/PoliceWoman"), "she comes when the wait runs out");
		Transform woman = GameObject.Find("PoliceWomanLayer/PoliceWoman").transform;
		float x = woman.localPosition.x;
		player.Wait(0.5f);
		Assert.True(woman.localPosition.x < x, "she walks across");

		player.Tap("PoliceWomanLayer/PoliceWoman");
		// The fever tutorial counts as cleared as soon as she is tapped, before it is closed.
		Assert.True(PersonalData.IsClearedTutorial(TutorialMaster.FEVER));
		player.Tap("TutorialLayer/Tutorial");
		Assert.True(Player.IsActive("FeverSceneLayer/FeverScene"));
		Assert.Equal(GameStateManager.GameMode.FeverMode, GameStateManager.Instance.gameMode);
		player.Tap("MirrorBall");
		// The fever is still on at 14 seconds and over by 17, with her staying throughout; she
		// leaves within 5 seconds after.
		player.Wait(14);
		Assert.True(Player.IsActive("FeverSceneLayer/FeverScene"));
		Assert.True(Player.IsActive("PoliceWomanLayer/PoliceWoman"));
		player.Wait(3);
		Assert.False(Player.IsActive("FeverSceneLayer/FeverScene"));
		Assert.Equal(GameStateManager.GameMode.Normal, GameStateManager.Instance.gameMode);
		player.Wait(5);
		Assert.False(Player.IsActive("PoliceWomanLayer/PoliceWoman"));
	}

	static void AssertScheduled(FelloPush push, string tag, double seconds)
	{
		Assert.True(push.Scheduled.ContainsKey(tag), tag + " is not scheduled");
		// The date may be up to ten seconds earlier than the given delay, for simulated time spent
		// since scheduling, and one second later.
		Assert.InRange((push.Scheduled[tag].date - DateTime.UtcNow).TotalSeconds, seconds - 10, seconds + 1);
	}

	[Fact]
	public void NotificationsAreScheduledOnlyWhileTheSettingIsOn()
	{
		var player = new Player().StartMainView();
		FelloPush push = UnityEngine.Object.FindObjectOfType<FelloPush>();
		// The two login reminders are due in 72 and 168 hours.
		AssertScheduled(push, "remind_login_s", 72 * 3600);
		AssertScheduled(push, "remind_login_l", 168 * 3600);
		player.Tap("EventBtn");
		player.Wait(1);
		player.Tap("TutorialLayer/Tutorial");
		player.Wait(1);
		player.Tap("GotoEventSubmitBtn");
		player.Wait(2);
		// With one point spent, the full-points reminder is due in 600 seconds, the time for one
		// point to return.
		AssertScheduled(push, "eventpt_max", 600);
		player.Tap("EventCancelBtn");
		player.Wait(1);
		player.Tap("CancelEventBtn");
		player.Wait(2);

		player.Tap("ConfigBtn");
		player.Tap("NotificationSwitch");
		// Switching off clears every scheduled notification, and while off, neither using up the
		// points nor the test command adds one.
		Assert.Empty(push.Scheduled);
		player.Tap("UseAllEventPoint/Background");
		player.Tap("TestNotification/Background");
		Assert.Empty(push.Scheduled);
		player.Tap("NotificationSwitch");
		// Back on with all three points gone, the reminder is 3 × 600 = 1800 seconds away; the
		// test notification is 10 seconds away.
		AssertScheduled(push, "eventpt_max", 1800);
		player.Tap("TestNotification/Background");
		AssertScheduled(push, "test", 10);
	}

	[Fact]
	public void ScreenshotIsSavedShownAndSharedOnce()
	{
		var player = new Player().StartMainView();
		SocialConnector.Shares.Clear();
		player.Tap("ScreenShotBtn");
		player.Wait(1);
		string file = Path.GetFullPath(ScreenShot.Instance.filePath);
		// The file must lie under the cache folder of the player's data path.
		Assert.StartsWith(Path.Combine(player.DataPath, "cache"), file);
		byte[] png = File.ReadAllBytes(file);
		// After the 8-byte signature come the IHDR length and type (4 bytes each), so the
		// big-endian width and height sit at bytes 16 and 20: 640 × 860.
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take(8));
		Assert.Equal(640, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
		Assert.Equal(860, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
		Assert.True(Player.IsActive("ShareModal"));
		Assert.Equal(860, GameObject.Find("ShareModal/ScreenShotTexture").GetComponent<UITexture>().mainTexture.height);

		player.Tap("ShareModal/ShareBtn");
		// The list was cleared above, so exactly one post must have been made.
		SocialConnector.Post share = Assert.Single(SocialConnector.Shares);
		Assert.Equal(file, Path.GetFullPath(share.imagePath));
		Assert.Equal(ScreenShotState.CreateText(ScreenShotState.ScreenShotType.MainGameView), share.text);
		player.Tap("ShareModalCloseBtn");
		player.Wait(1);
		Assert.False(Player.IsActive("ShareModal"));
	}

	[Fact]
	public void AdsTurnTouchOffWhileShownAndBackWhenThereIsNone()
	{
		var player = new Player().Start();
		AdfurikunUtility ads = UnityEngine.Object.FindObjectOfType<AdfurikunUtility>();
		// No banner shows on the title; it appears once the scroll scene opens.
		Assert.False(ads.BannerShown);
		player.Tap("ReplayWindow");
		Assert.True(Player.IsActive("ScrollScene"));
		Assert.True(ads.BannerShown);
		player.Tap("ScrollWindow");
		player.Tap("TitleStartBtn");
		player.Wait(2);

		player.Tap("ConfigBtn");
		Assert.True(UICamera.Tap(GameObject.Find("ShowAdsBtnSet")));
		// The tap asks once for the wall ad and turns touch off; one frame later touch is back on.
		Assert.Equal(1, ads.WallAsks);
		Assert.False(UICamera.touchEnabled);
		Host.Frame();
		Assert.True(UICamera.touchEnabled);
	}

	[Fact]
	public void InterstitialIsOneInThreeBackInTheMainGameOnly()
	{
		new Player().StartMainView();
		AdfurikunUtility ads = UnityEngine.Object.FindObjectOfType<AdfurikunUtility>();
		for (int i = 0; i < 300; i++) {
			MainGameViewManager.Instance.ComeBackMainGameView();
		}
		// 300 returns at one in three give about 100 asks; 50 to 150 leaves room for chance.
		Assert.InRange(ads.IntersAsks, 50, 150);
		// An ask turns touch off until the next frame.
		Assert.False(UICamera.touchEnabled);
		Host.Frame();
		Assert.True(UICamera.touchEnabled);

		int asks = ads.IntersAsks;
		GameStateManager.Instance.GameStateUpdate(GameStateManager.GameState.EventScene);
		AdsManager.Instance.ShowAdfriIntersAdsRandomizer(1);
		// Given 1, the randomizer asks nothing in EventScene but asks every time in MainGame.
		Assert.Equal(asks, ads.IntersAsks);
		GameStateManager.Instance.GameStateUpdate(GameStateManager.GameState.MainGame);
		AdsManager.Instance.ShowAdfriIntersAdsRandomizer(1);
		Assert.Equal(asks + 1, ads.IntersAsks);
	}

	[Fact]
	public void DebugCommandTracksAPurchaseThroughGAManager()
	{
		var player = new Player().StartMainView();
		GoogleAnalyticsForApps.Tracked.Clear();
		player.Tap("DebugGoogleAnarytics/Background");
		GoogleAnalyticsForApps.Hit hit = Assert.Single(GoogleAnalyticsForApps.Tracked);
		// The debug command sends one purchase hit with a fixed category, action, label and value.
		Assert.Equal(new object[] { "Purchase", "debug_product", "debug_product", 10 }, new object[] { hit.category, hit.action, hit.label, hit.value });
	}

	[Fact]
	public void CharacterWandersInViewWindowWaitsForModalsAndMaskShowsItsMessage()
	{
		var player = new Player().StartMainView();
		Transform character = GameObject.Find("PlayerCharacter").transform;
		Vector3 start = character.position;
		float farthest = 0;
		// 120 × 30 frames is two minutes at 30 steps a second; each step may overshoot the edge by
		// 100 / 30 ≈ 3.3 at most.
		for (int i = 0; i < 120 * 30; i++) {
			Host.Frame();
			Vector3 position = character.position;
			// One physics step (speed 100 at 30 steps a second) may pass the edge before the next clamp.
			Assert.InRange(position.x, -324f, 324f);
			Assert.InRange(position.y, -484f, 484f);
			farthest = Math.Max(farthest, (position - start).magnitude);
		}
		// The distance check proves the character moved and did not merely stay in bounds.
		Assert.True(farthest > 100, "the character did not wander");

		player.Tap("EventBtn");
		player.Wait(1);
		player.Tap("TutorialLayer/Tutorial");
		player.Wait(1);
		player.Tap("WindowBtn");
		player.Wait(1);
		// While the event modal is open, the window stays shut; it opens by itself once the modal
		// is cancelled.
		Assert.False(Player.IsActive("InvestigationEventWindow"));
		player.Tap("GotoEventCancelBtn");
		player.Wait(1);
		Assert.True(Player.IsActive("InvestigationEventWindow/Window"));
		player.Tap("CloseWindowBtn");
		player.Wait(1.5f);
		Assert.False(Player.IsActive("InvestigationEventWindow"));
		player.Tap("WindowBtn");
		player.Wait(1.5f);
		// Reopened, the window scales back to exactly one after 1.5 seconds.
		Assert.Equal(Vector3.one, GameObject.Find("InvestigationEventWindow/Window").transform.localScale);

		// A receipt left from an unfinished purchase is sent again when the purchase menu opens.
		PlayerPrefs.SetString("coinReceipt", "{\"purchaseInfo\":\"{}\",\"signature\":\"x\"}");
		player.Tap("PurchaseBtn");
		// The mask shows a waiting message while the receipt is sent, and it is gone once the
		// failure dialog answers.
		Assert.Equal("通信中...\n少々お待ちください", Player.Text("MaskManager/Mask/Container/Label"));
		player.Wait(3);
		Assert.StartsWith("受け取り失敗", Player.Answer(true));
		Assert.False(Player.IsActive("MaskManager/Mask"));
	}
}
