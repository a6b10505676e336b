// The power-up shops, the power-up menus, buying DP, the config menu, the debug menu (hidden in a release build).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// Menu tests run through taps; the paid purchase also runs a loopback HTTP server that answers the
/// game's requests.
/// </summary>
public class MenusTest
{
	static string Sprite(string path)
	{
		// This throws when the object is not found, so it is used only on objects the test expects
		// to exist.
		return GameObject.Find(path).GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void PowerUpShopBuysWithDpOrSendsToThePurchaseMenu()
	{
		var player = new Player().StartMainView();
		player.Tap("PowerUpBtn");
		player.Wait(1);
		Assert.Equal("tutorial_power_up", Sprite("TutorialLayer/Tutorial/TutorialSprite"));
		player.Tap("Tutorial");
		player.Wait(1);
		player.Tap("PowerUpMenue/PowerUp/EventShopBtn");
		player.Wait(1);
		const string row = "PowerUpMenue/EventShop/ScrollView/Grid/Event_02/";
		Assert.Contains("100 DP", Player.Text(row + "Price"));
		player.Tap(row + "Window");
		player.Wait(1);
		// With 0 DP, the modal spells out 100 required, 0 held and 100 missing.
		Assert.Equal("必要: [ffcb00]100[-]DP\n現在: [ffcb00]0[-]DP\n(不足: [ffcb00]100[-]DP)", Player.Text("GotoPurchaseModal/RequiredValueLabel"));
		player.Tap("GotoPurchaseModal/SubmitBtn");
		player.Wait(1);
		Assert.False(Player.IsActive("GotoPurchaseModal"));
		// Submitting closes the modal and opens the purchase list, with purchase_02 shown.
		Assert.True(Player.IsActive("PurchaseScene/Purchase/ScrollView/Grid/purchase_02"));
		player.Tap("PurchaseScene/Purchase/CloseBtn");

		// The debug command adds 10000 DP, so the same row now buys: 10000 - 100 = 9900.
		player.Tap("Dp100000/Background");
		player.Tap(row + "Window");
		player.Wait(1);
		Assert.Contains("入手済み", Player.Text(row + "Price"));
		Assert.Contains("9900", Player.Text("PowerUpMenue/EventShop/DP"));
		Assert.Equal(9900, PersonalData.playData.dekaPoint);
	}

	[Fact]
	public void PowerUpMenuOpensItsShopsThroughMenueController()
	{
		var player = new Player().StartMainView();
		player.Tap("Dp100000/Background");
		// The top power-up menu opens straight through MenueController, without its button.
		MenueController.Instance.Open(Menue.RequireMenue(Menue.PowerUp.Top));
		player.Wait(1);
		Assert.Contains("10000", Player.Text("PowerUp_Top/DP"));
		foreach (string shop in new[] { "EventShop", "EvidenceShop", "FoodShop", "FoodNumberShop" }) {
			player.Tap("PowerUp_Top/" + shop + "Btn");
			GameObject grid = GameObject.Find(shop + "_Layer/" + shop + "/ScrollView/Grid");
			// Each shop's grid must exist and hold at least two rows.
			Assert.True(grid != null && grid.transform.childCount >= 2, shop);
		}
		const string row = "FoodShop_Layer/FoodShop/ScrollView/Grid/Gyudon/";
		player.Tap(row + "Window");
		player.Wait(1);
		Assert.Contains("入手済み", Player.Text(row + "Price"));
		Assert.Contains("9900", Player.Text("FoodShop_Layer/FoodShop/DP"));
		// Buying the Gyudon raises foodLv to 2 and costs 100 DP: 10000 becomes 9900.
		Assert.Equal(2, PersonalData.playData.foodLv);

		const string eventRow = "EventShop_Layer/EventShop/ScrollView/Grid/Event_02/";
		player.Tap(eventRow + "Window");
		player.Wait(1);
		Assert.Contains("入手済み", Player.Text(eventRow + "Price"));
		// BackBtn returns to the top menu; CloseBtn closes the shop and the top menu together.
		player.Tap("EventShop/BackBtn");
		player.Wait(1);
		Assert.False(Player.IsActive("EventShop"));
		Assert.True(Player.IsActive("PowerUp_Top"));
		player.Tap("PowerUp_Top/EventShopBtn");
		player.Tap("EventShop/CloseBtn");
		player.Wait(1);
		Assert.False(Player.IsActive("EventShop") || Player.IsActive("PowerUp_Top"));
	}

	[Fact]
	public void BuyingDpIsCancelledUnpaidAndAStoredReceiptIsRefused()
	{
		var player = new Player();
		var prefs = new PrefSys();
		// The receipt is stored before StartMainView, so it is already there when the purchase
		// menu opens.
		prefs.putstring(prefs.coinReceipt, "{\"purchaseInfo\":\"{}\",\"signature\":\"old\"}");
		player.StartMainView();
		player.Tap("PurchaseBtn");
		player.Wait(3);
		Assert.Equal("受け取り失敗\n受け取りに失敗しました。", Player.Answer(true));
		// The refused receipt is kept in the prefs and not removed.
		Assert.Contains("old", prefs.getstring(prefs.coinReceipt, string.Empty));

		const string list = "PurchaseScene/Purchase/ScrollView/Grid/";
		Assert.False(Player.IsActive(list + "purchase_01"));
		Assert.Equal("600 DP", Player.Text(list + "purchase_03/Summary"));
		player.Tap(list + "purchase_03/Window");
		player.Wait(1);
		// Unpaid, the DP purchase ends in the cancel dialog, and no DP is added.
		Assert.Equal("購入キャンセル\n購入がキャンセルされました。", Player.Answer(true));
		Assert.Equal("jp.example.game.dp600", IABPlugin.Instance.Purchases.Last());
		Assert.Equal(0, PersonalData.playData.dekaPoint);
	}

	[Fact]
	public void PaidPurchaseIsGrantedOnceTheServerAcceptsTheReceipt()
	{
		// Port 0 lets the system pick a free port, and the http_proxy variable set below sends the
		// game's requests to it.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		string posted = null;
		// Answers the receipt post as a paying server would; the launch's user request gets a 404.
		Task.Run(() => {
			try {
				while (true) {
					using (TcpClient client = listener.AcceptTcpClient())
					using (NetworkStream stream = client.GetStream()) {
						string request = Receive(stream);
						// Only the payment request is recorded and answered 200; every other
						// request gets 404 with the same body.
						bool payment = request.Contains("/sarabashop/payment");
						if (payment) {
							posted = WebUtility.UrlDecode(request);
						}
						string body = "{\"status\":\"200\",\"product_id\":\"jp.example.game.dp600\"}";
						// One request per connection: Connection: close, and the using block
						// disposes the client after each answer.
						stream.Write(Encoding.ASCII.GetBytes((payment ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found")
							+ "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body));
					}
				}
			} catch (SocketException) {
			} catch (ObjectDisposedException) {
			}
		});
		var player = new Player();
		// The variable is set before Restart, so the game started afterwards sees it.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		player.Restart();
		GoogleAnalyticsForApps.Tracked.Clear();
		// Paid purchases succeed from here on; the finally block turns this off again so other
		// tests still get cancellations.
		IABPlugin.SetPaid(true);
		try {
			player.StartMainView();
			player.Tap("PurchaseBtn");
			player.Tap("PurchaseScene/Purchase/ScrollView/Grid/purchase_03/Window");
			player.Wait(2);
			Assert.StartsWith("購入完了", Player.Answer(true));
		} finally {
			IABPlugin.SetPaid(false);
			listener.Stop();
		}
		// posted was URL-decoded, so the product ID can be found in the form body.
		Assert.Contains("jp.example.game.dp600", posted);
		Assert.Equal(600, PersonalData.playData.dekaPoint);
		// One analytics hit records the purchase, with the 600 DP as its value.
		var hit = GoogleAnalyticsForApps.Tracked.Single();
		Assert.Equal("jp.example.game.dp600", hit.action);
		Assert.Equal(600, hit.value);
		// The consumed receipt is gone from PlayerPrefs once the game quits.
		Host.Quit();
		player.Restart();
		Assert.False(PlayerPrefs.HasKey("coinReceipt"));
	}

	// The request head and the body its Content-Length announces.
	static string Receive(NetworkStream stream)
	{
		// Bytes are read one at a time as chars, which holds only for ASCII; when the blank line
		// ending the head arrives, length becomes the head length plus Content-Length, for example
		// 120 + 58 = 178.
		var text = new StringBuilder();
		int length = -1;
		// Without a Content-Length, length equals the head length and the loop stops at the blank
		// line; ReadByte returning -1 also stops it early.
		while (length < 0 || text.Length < length) {
			int b = stream.ReadByte();
			if (b < 0) {
				break;
			}
			text.Append((char)b);
			if (length < 0 && text.ToString().EndsWith("\r\n\r\n")) {
				string head = text.ToString();
				int at = head.IndexOf("Content-Length:", StringComparison.OrdinalIgnoreCase);
				// 15 is the length of "Content-Length:", and the value runs to the next carriage
				// return, trimmed.
				length = head.Length + (at < 0 ? 0 : int.Parse(head.Substring(at + 15, head.IndexOf('\r', at) - at - 15).Trim()));
			}
		}
		return text.ToString();
	}

	[Fact]
	public void ConfigMenuSwitchesNotificationsAndOpensItsPages()
	{
		var player = new Player().StartMainView();
		var push = UnityEngine.Object.FindObjectOfType<FelloPush>();
		// The two login reminders are already scheduled at start.
		Assert.Equal(2, push.Scheduled.Count);
		player.Tap("ConfigBtn");
		const string toggle = "ConfigScene/Config/NotificationSwitch";
		Assert.Equal("on", Sprite(toggle));
		player.Tap(toggle);
		Assert.Equal("off", Sprite(toggle));
		Assert.False(push.NotificationsEnabled);
		Assert.Empty(push.Scheduled);
		player.Tap(toggle);
		Assert.Equal("on", Sprite(toggle));
		Assert.True(push.NotificationsEnabled);

		TextWriter console = Console.Out;
		var output = new StringWriter();
		// The page taps write OpenURL lines to the console, so output is captured, and the finally
		// block restores it even if a tap throws.
		Console.SetOut(output);
		try {
			player.Tap("ConfigScene/Config/ReviewBtn");
			player.Tap("ConfigScene/Config/OfficialSiteBtn");
			player.Tap("ConfigScene/Config/SupportBtn");
		} finally {
			Console.SetOut(console);
		}
		string[] lines = output.ToString().Split(Environment.NewLine);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=YOUR_APP_ID", lines);
		Assert.Contains("OpenURL: http://www.official-site.example", lines);
		// The support link carries the player's userID.
		Assert.Contains("OpenURL: http://www.official-site.example/support.html?a=3&id=" + PersonalData.playData.userID, lines);

		player.Tap("ConfigScene/Config/LicenseBtn");
		player.Wait(1);
		var view = UnityEngine.Object.FindObjectOfType<WebViewObject>();
		Assert.Equal("http://api-dev.example/policy.html", view.Url);
		Assert.True(view.Visible);
		player.Tap("ConfigScene/License/BackBtn");
		// Back removes the web view and shows the config page again.
		Assert.True(view == null, "the web view is still there");
		Assert.True(Player.IsActive("ConfigScene/Config"));

		// Switched off, then the game quits: off at the next start, and no reminder scheduled.
		player.Tap(toggle);
		Host.Quit();
		player.Restart();
		player.StartMainView();
		Assert.Empty(UnityEngine.Object.FindObjectOfType<FelloPush>().Scheduled);
		player.Tap("ConfigBtn");
		Assert.Equal("off", Sprite(toggle));
	}

	[Fact]
	public void DebugMenuRunsEveryCommand()
	{
		var player = new Player().StartMainView();
		// DeadlyList_18 is made fatal so that DebugDead ends the generation.
		PersonalData.GetDeadlyListFromKey("DeadlyList_18").survivalRateList = new[] { -1f };
		var push = UnityEngine.Object.FindObjectOfType<FelloPush>();
		// The save file is deleted first, so the DataSave check proves that the command writes
		// one.
		File.Delete(SaveLoad.FilePath);
		PlayData data = PersonalData.playData;
		int starts = data.extraCount.applicationStartCount;
		long arrests = 0, exp = 0;
		int dp = 0;
		// Each entry checks one command's effect after its tap; the keys must be the grid items'
		// names, and the Count check below makes sure none is missed.
		var expected = new Dictionary<string, Func<bool>> {
			{ "DataSave", () => File.Exists(SaveLoad.FilePath) },
			{ "ResourcesUnloadUnusedAssets", () => true },
			{ "DebugGoogleAnarytics", () => GoogleAnalyticsForApps.Tracked.Last().action == "debug_product" },
			{ "ShowSaveData", () => Player.Answer(true).StartsWith("セーブデータ表示\n{") },
			{ "SuccesiveLogin", () => data.extraCount.successiveLoginDayCount == 10 },
			{ "CountUpApplicationStart100", () => data.extraCount.applicationStartCount == starts + 710 },
			{ "CountUpApplicationStart1", () => data.extraCount.applicationStartCount == starts + 711 },
			{ "DebugDead", () => data.generation == 2 },
			{ "ShowPaymentResumeReceipt", () => Player.Answer(true) == "未検証レシート\nなし" },
			{ "TestDialog", () => Player.Answer(true) == "テスト\nテストです。よろしいですか？" && Player.Answer(true) == "OK" },
			{ "TestNotification", () => push.Scheduled["test"].message == "10秒経過" },
			{ "StartFeverMode", () => Player.IsActive("PoliceWoman") },
			{ "Exp1000000", () => data.arrestValue == arrests + 1000000 },
			{ "Exp1000", () => data.arrestValue == arrests + 1000 },
			{ "UseAllEventPoint", () => data.eventPoint == 0 },
			{ "RecoverEventpt", () => data.eventPoint == 1 },
			{ "Dp100000", () => data.dekaPoint == dp + 10000 },
			{ "GrowUp", () => data.arrestValue == arrests + PersonalData.requireExp - exp - 1 },
			{ "AllAlbum", () => data.myNickNameList.Count == 5 && !PersonalData.IsOwnEvidence("Evidence_02") },
			{ "AllPowerUp", () => PersonalData.IsOwnEvidence("Evidence_02") && data.foodLv == 3 },
			{ "Initialize", () => Host.QuitRequested && PersonalData.playData != data },
		};
		// From the bottom up: Initialize (a fresh PlayData and quit) comes last.
		var items = GameObject.Find("DebugScene/ScrollView/Grid").transform.Cast<Transform>().Reverse().ToList();
		// Reading the grid from the bottom up leaves Initialize, which replaces PlayData and
		// requests a quit, for the end.
		Assert.Equal(expected.Count, items.Count);
		foreach (Transform item in items) {
			// Some commands turn touch off for a moment, so each tap waits up to two seconds for
			// it to return.
			Player.WaitFor(() => UICamera.touchEnabled, 2);
			// The values are refreshed before every tap, so each check compares against the values
			// just before its command.
			arrests = data.arrestValue;
			exp = data.exp;
			dp = data.dekaPoint;
			player.Tap(item.name + "/Background");
			Assert.True(expected[item.name](), item.name);
		}
		player.Tap("TestDialog/Background");
		// Answer(false) cancels the test dialog, and the next dialog then reports the cancel.
		Player.Answer(false);
		Assert.Equal("Cansel\nCanselされました", Player.Answer(true));
	}

	[Fact]
	public void DebugMenuIsHiddenAndOffInAReleaseBuild()
	{
		// debugBuild: false starts the game as a release build.
		new Player(debugBuild: false).StartMainView();
		Assert.False(Player.IsActive("DebugScene"));
		Assert.False(Player.IsActive("Dp100000/Background"));
		PlayData data = PersonalData.playData;
		// In a release build, execute ignores the commands: no DP is added, PlayData stays the
		// same object, and no quit is requested.
		DebugCommand.execute("GainDp", "10000");
		DebugCommand.execute("Initialize", "0");
		Assert.Equal(0, data.dekaPoint);
		Assert.Same(data, PersonalData.playData);
		Assert.False(Host.QuitRequested);
	}
}
