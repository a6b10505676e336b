// Stand-in for the engine's scene and prefab files: the main game view's menus (power-up, purchase, config, debug) and the menu prefabs.
using UnityEngine;

namespace Scene
{
	public static class Menus
	{
		// The web view prefab the license and agreement screens hold in the inspector (no script loads it by path).
		const string WebViewPrefab = "Prefabs/Menue/Config/WebView";

		public static void Build(GameObject root)
		{
			PowerUpScreens(root);
			PurchaseScreens(root);
			ConfigScreens(root);
			DebugScreen(root);
		}

		/// <summary>The prefabs MenueController and the shop managers load.</summary>
		public static void RegisterPrefabs()
		{
			EventRow(Host.Prefab("Prefabs/Menue/Template/EventShopItem"));
			EvidenceRow(Host.Prefab("Prefabs/Menue/Template/EvidenceShopItem"));
			FoodRow(Host.Prefab("Prefabs/Menue/Template/FoodShopItem"));
			FoodNumberRow(Host.Prefab("Prefabs/Menue/Template/FoodNumberItem"));

			GameObject top = Host.Prefab(Menue.RequireMenue(Menue.PowerUp.Top).resourcePath);
			PowerUpMenueController menue = top.AddComponent<PowerUpMenueController>();
			ShopList(menue);
			Scene.Build.Button(top, "EventShopBtn", menue.OnClickEventShop);
			Scene.Build.Button(top, "EvidenceShopBtn", menue.OnClickEvidenceShop);
			Scene.Build.Button(top, "FoodShopBtn", menue.OnClickFoodShop);
			Scene.Build.Button(top, "FoodNumberShopBtn", menue.OnClickFoodNumberShop);
			Scene.Build.Button(top, "BackBtn", menue.OnClickBack);
			Scene.Build.Button(top, "CloseBtn", menue.OnClickClose);

			GameObject eventShop = Host.Prefab(Menue.RequireMenue(Menue.PowerUp.EventShop).resourcePath);
			EventShopManager eventShopManager = eventShop.AddComponent<EventShopManager>();
			ShopList(eventShopManager);
			Scene.Build.Button(eventShop, "BackBtn", eventShopManager.OnClickBack);
			Scene.Build.Button(eventShop, "CloseBtn", eventShopManager.OnClickClose);
			ShopList(Host.Prefab(Menue.RequireMenue(Menue.PowerUp.EvidenceShop).resourcePath).AddComponent<EvidenceShopManager>());
			ShopList(Host.Prefab(Menue.RequireMenue(Menue.PowerUp.FoodShop).resourcePath).AddComponent<FoodShopManager>());
			ShopList(Host.Prefab(Menue.RequireMenue(Menue.PowerUp.FoodNumberShop).resourcePath).AddComponent<FoodNumberShopManager>());

			GameObject webView = Host.Prefab(WebViewPrefab);
			WebViewController controller = webView.AddComponent<WebViewController>();
			controller.bounds = new WebViewController.Bounds();
			controller.margins = new WebViewController.Margins();
		}

		static void PowerUpScreens(GameObject root)
		{
			GameObject go = Scene.Build.Node("PowerUpMenue", root);
			PowerUpSceneManager manager = go.AddComponent<PowerUpSceneManager>();

			BasePowerUpSceneController top = Scene.Build.Hidden("PowerUp", go).AddComponent<BasePowerUpSceneController>();
			top.currentDP = Scene.Build.Label(top.gameObject, "DP").gameObject;
			Scene.Build.Button(top.gameObject, "EventShopBtn", manager.EventShop);
			Scene.Build.Button(top.gameObject, "EvidenceShopBtn", manager.EvidenceShop);
			Scene.Build.Button(top.gameObject, "FoodShopBtn", manager.FoodShop);
			Scene.Build.Button(top.gameObject, "FoodNumberShopBtn", manager.FoodNumberShop);
			Scene.Build.Button(top.gameObject, "CloseBtn", manager.CloseMenue);

			ShopScreen<EventShopController>(manager, "EventShop", EventRow);
			ShopScreen<EvidenceShopController>(manager, "EvidenceShop", EvidenceRow);
			ShopScreen<FoodShopController>(manager, "FoodShop", FoodRow);
			ShopScreen<FoodNumberShopController>(manager, "FoodNumberShop", FoodNumberRow);
		}

		/// <summary>A shop screen: DP label, the list, its row template (hidden), back and close.</summary>
		static void ShopScreen<T>(PowerUpSceneManager manager, string name, System.Action<GameObject> row) where T : BasePowerUpSceneController
		{
			GameObject go = Scene.Build.Hidden(name, manager.gameObject);
			T screen = go.AddComponent<T>();
			screen.currentDP = Scene.Build.Label(go, "DP").gameObject;
			GameObject scrollView = Scene.Build.Node("ScrollView", go);
			scrollView.AddComponent<UIScrollView>();
			Scene.Build.Set(screen, "menuScene", manager);
			Scene.Build.Set(screen, "scrollView", scrollView);
			Scene.Build.Set(screen, "grid", Scene.Build.Child<UIGrid>(scrollView, "Grid").gameObject);
			GameObject template = Scene.Build.Hidden(name + "Item", go);
			row(template);
			Scene.Build.Set(screen, "itemTemplate", template);
			Scene.Build.Button(go, "BackBtn", manager.PrevMenue);
			Scene.Build.Button(go, "CloseBtn", manager.CloseMenue);
		}

		/// <summary>A shop manager prefab's list (scroll view with its panel, grid) and DP label.</summary>
		static void ShopList(BaseShopController shop)
		{
			GameObject scrollView = Scene.Build.Node("ScrollView", shop.gameObject);
			scrollView.AddComponent<UIPanel>();
			Scene.Build.Set(shop, "scrollView", scrollView.AddComponent<UIScrollView>());
			Scene.Build.Set(shop, "grid", Scene.Build.Child<UIGrid>(scrollView, "Grid"));
			Scene.Build.Set(shop, "DPCountLabel", Scene.Build.Label(shop.gameObject, "DP"));
		}

		// The rows: the window button (disabled for an owned or not yet buyable row) buys.
		static void EventRow(GameObject go)
		{
			EventShopListItem row = go.AddComponent<EventShopListItem>();
			row.window = Scene.Build.Button(go, "Window", row.OnClickOk).gameObject;
			row.summary = Scene.Build.Label(go, "Summary").gameObject;
			row.reward = Scene.Build.Label(go, "Reward").gameObject;
			row.price = Scene.Build.Label(go, "Price").gameObject;
			row.thumbnail = Scene.Build.Child<UISprite>(go, "Thumbnail").gameObject;
		}

		static void EvidenceRow(GameObject go)
		{
			EvidenceShopListItem row = go.AddComponent<EvidenceShopListItem>();
			row.window = Scene.Build.Button(go, "Window", row.OnClickOk).gameObject;
			row.summary = Scene.Build.Label(go, "Summary").gameObject;
			row.price = Scene.Build.Label(go, "Price").gameObject;
			row.thumbnail = Scene.Build.Child<UISprite>(go, "Thumbnail").gameObject;
		}

		static void FoodRow(GameObject go)
		{
			FoodShopListItem row = go.AddComponent<FoodShopListItem>();
			row.window = Scene.Build.Button(go, "Window", row.OnClickOk).gameObject;
			row.itemName = Scene.Build.Label(go, "ItemName").gameObject;
			row.summary = Scene.Build.Label(go, "Summary").gameObject;
			row.reward = Scene.Build.Label(go, "Reward").gameObject;
			row.price = Scene.Build.Label(go, "Price").gameObject;
			row.thumbnail = Scene.Build.Child<UISprite>(go, "Thumbnail").gameObject;
		}

		static void FoodNumberRow(GameObject go)
		{
			FoodNumberShopListItem row = go.AddComponent<FoodNumberShopListItem>();
			row.window = Scene.Build.Button(go, "Window", row.OnClickOk).gameObject;
			row.lv = Scene.Build.Label(go, "Lv").gameObject;
			row.summary = Scene.Build.Label(go, "Summary").gameObject;
			row.price = Scene.Build.Label(go, "Price").gameObject;
			row.dummyText = Scene.Build.Label(go, "DummyText", "入手済み").gameObject;
		}

		static void PurchaseScreens(GameObject root)
		{
			GameObject go = Scene.Build.Node("PurchaseScene", root);
			PurchaseSceneManager manager = go.AddComponent<PurchaseSceneManager>();

			PurchaseController screen = Scene.Build.Hidden("Purchase", go).AddComponent<PurchaseController>();
			screen.menuScene = manager;
			screen.scrollView = Scene.Build.Node("ScrollView", screen.gameObject);
			screen.scrollView.AddComponent<UIScrollView>();
			screen.grid = Scene.Build.Child<UIGrid>(screen.scrollView, "Grid").gameObject;
			screen.itemTemplate = Scene.Build.Hidden("PurchaseItem", screen.gameObject);
			PurchaseListItem row = screen.itemTemplate.AddComponent<PurchaseListItem>();
			row.window = Scene.Build.Button(screen.itemTemplate, "Window", row.OnClickOk).gameObject;
			row.summary = Scene.Build.Label(screen.itemTemplate, "Summary").gameObject;
			row.price = Scene.Build.Label(screen.itemTemplate, "Price").gameObject;
			Scene.Build.Button(screen.gameObject, "BackBtn", manager.PrevMenue);
			Scene.Build.Button(screen.gameObject, "CloseBtn", manager.CloseMenue);
		}

		static void ConfigScreens(GameObject root)
		{
			GameObject go = Scene.Build.Node("ConfigScene", root);
			ConfigSceneManager manager = go.AddComponent<ConfigSceneManager>();

			ConfigSceneController config = Scene.Build.Hidden("Config", go).AddComponent<ConfigSceneController>();
			config.menuScene = manager;
			UIButton notification = Scene.Build.Button(config.gameObject, "NotificationSwitch", config.OnClickNotification);
			notification.gameObject.AddComponent<UISprite>();
			config.notificationSwitchObject = notification.gameObject;
			Scene.Build.Button(config.gameObject, "ReviewBtn", config.OnClickReview);
			Scene.Build.Button(config.gameObject, "OfficialSiteBtn", config.OnClickOfficialSite);
			Scene.Build.Button(config.gameObject, "SupportBtn", config.OnClickSupport);
			Scene.Build.Button(config.gameObject, "SerialBtn", config.OnClickSerial);
			Scene.Build.Button(config.gameObject, "LicenseBtn", config.OnClickLicense);
			Scene.Build.Button(config.gameObject, "AgreementBtn", config.OnClickAgreement);
			Scene.Build.Button(config.gameObject, "CreditBtn", config.OnClickCredit);
			// ConfigSceneManager wires it to the ads listing itself.
			manager.showAdsBtnSet = Scene.Build.Button(config.gameObject, "ShowAdsBtnSet").gameObject;
			Scene.Build.Button(config.gameObject, "CloseBtn", manager.CloseMenue);

			LicenseSceneController license = Scene.Build.Hidden("License", go).AddComponent<LicenseSceneController>();
			license.menuScene = manager;
			license.Contents = Scene.Build.Node("Contents", license.gameObject).transform;
			license.webviewPrefab = Resources.Load<WebViewController>(WebViewPrefab);
			Scene.Build.Button(license.gameObject, "BackBtn", license.PrevMenue_);
			Scene.Build.Button(license.gameObject, "CloseBtn", license.CloseMenue_);

			CreditSceneController credit = Scene.Build.Hidden("Credit", go).AddComponent<CreditSceneController>();
			credit.menuScene = manager;
			credit.scrollView = Scene.Build.Node("ScrollView", credit.gameObject);
			credit.scrollView.AddComponent<UIScrollView>();
			Scene.Build.Button(credit.scrollView, "Window", credit.OnClickWindow);
			Scene.Build.Button(credit.gameObject, "BackBtn", manager.PrevMenue);
			Scene.Build.Button(credit.gameObject, "CloseBtn", manager.CloseMenue);

			AgreementSceneController agreement = Scene.Build.Hidden("Agreement", go).AddComponent<AgreementSceneController>();
			agreement.menuScene = manager;
			agreement.Contents = Scene.Build.Node("Contents", agreement.gameObject).transform;
			agreement.webviewPrefab = Resources.Load<WebViewController>(WebViewPrefab);
			Scene.Build.Button(agreement.gameObject, "BackBtn", agreement.PrevMenue_);
			Scene.Build.Button(agreement.gameObject, "CloseBtn", agreement.CloseMenue_);
		}

		/// <summary>The debug screen: it hides itself in a release build and fills its list in a debug build.</summary>
		static void DebugScreen(GameObject root)
		{
			GameObject go = Scene.Build.Node("DebugScene", root);
			DebugSceneManager screen = go.AddComponent<DebugSceneManager>();
			screen.growUpBtn = Scene.Build.Button(go, "GrowUpBtn", screen.OnClickGrowUpBtn).gameObject;
			screen.scrollView = Scene.Build.Node("ScrollView", go);
			screen.scrollView.AddComponent<UIScrollView>();
			screen.grid = Scene.Build.Child<UIGrid>(screen.scrollView, "Grid").gameObject;
			screen.buttonTemplate = Scene.Build.Hidden("ButtonTemplate", go);
			UIButton button = Scene.Build.Button(screen.buttonTemplate, "Background", screen.OnClickItem);
			Scene.Build.Label(button.gameObject, "Label");
		}
	}
}
