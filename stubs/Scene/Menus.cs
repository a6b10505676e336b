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
			Make.Button(top, "EventShopBtn", menue.OnClickEventShop);
			Make.Button(top, "EvidenceShopBtn", menue.OnClickEvidenceShop);
			Make.Button(top, "FoodShopBtn", menue.OnClickFoodShop);
			Make.Button(top, "FoodNumberShopBtn", menue.OnClickFoodNumberShop);
			Make.Button(top, "BackBtn", menue.OnClickBack);
			Make.Button(top, "CloseBtn", menue.OnClickClose);

			EventShopManager eventShop = Host.Prefab(Menue.RequireMenue(Menue.PowerUp.EventShop).resourcePath).AddComponent<EventShopManager>();
			ShopList(eventShop);
			Make.Button(eventShop.gameObject, "BackBtn", eventShop.OnClickBack);
			Make.Button(eventShop.gameObject, "CloseBtn", eventShop.OnClickClose);
			ShopList(Host.Prefab(Menue.RequireMenue(Menue.PowerUp.EvidenceShop).resourcePath).AddComponent<EvidenceShopManager>());
			ShopList(Host.Prefab(Menue.RequireMenue(Menue.PowerUp.FoodShop).resourcePath).AddComponent<FoodShopManager>());
			ShopList(Host.Prefab(Menue.RequireMenue(Menue.PowerUp.FoodNumberShop).resourcePath).AddComponent<FoodNumberShopManager>());

			Host.Prefab(WebViewPrefab).AddComponent<WebViewController>().margins = new WebViewController.Margins();
		}

		static void PowerUpScreens(GameObject root)
		{
			GameObject go = Make.Node("PowerUpMenue", root);
			PowerUpSceneManager manager = go.AddComponent<PowerUpSceneManager>();

			BasePowerUpSceneController top = Make.Hidden("PowerUp", go).AddComponent<BasePowerUpSceneController>();
			top.currentDP = Make.Label(top.gameObject, "DP").gameObject;
			Make.Button(top.gameObject, "EventShopBtn", manager.EventShop);
			Make.Button(top.gameObject, "EvidenceShopBtn", manager.EvidenceShop);
			Make.Button(top.gameObject, "FoodShopBtn", manager.FoodShop);
			Make.Button(top.gameObject, "FoodNumberShopBtn", manager.FoodNumberShop);
			Make.Button(top.gameObject, "CloseBtn", manager.CloseMenue);

			ShopScreen<EventShopController>(manager, "EventShop", EventRow);
			ShopScreen<EvidenceShopController>(manager, "EvidenceShop", EvidenceRow);
			ShopScreen<FoodShopController>(manager, "FoodShop", FoodRow);
			ShopScreen<FoodNumberShopController>(manager, "FoodNumberShop", FoodNumberRow);
		}

		/// <summary>A shop screen: DP label, the list, its row template (hidden), back and close.</summary>
		static void ShopScreen<T>(PowerUpSceneManager manager, string name, System.Action<GameObject> row) where T : BasePowerUpSceneController
		{
			GameObject go = Make.Hidden(name, manager.gameObject);
			T screen = go.AddComponent<T>();
			screen.currentDP = Make.Label(go, "DP").gameObject;
			GameObject scrollView = Make.Node("ScrollView", go);
			scrollView.AddComponent<UIScrollView>();
			Make.Set(screen, "scrollView", scrollView);
			Make.Set(screen, "grid", Make.Child<UIGrid>(scrollView, "Grid").gameObject);
			GameObject template = Make.Hidden(name + "Item", go);
			row(template);
			Make.Set(screen, "itemTemplate", template);
			Make.Button(go, "BackBtn", manager.PrevMenue);
			Make.Button(go, "CloseBtn", manager.CloseMenue);
		}

		/// <summary>A shop manager prefab's list (scroll view with its panel, grid) and DP label.</summary>
		static void ShopList(BaseShopController shop)
		{
			GameObject scrollView = Make.Node("ScrollView", shop.gameObject);
			scrollView.AddComponent<UIPanel>();
			Make.Set(shop, "scrollView", scrollView.AddComponent<UIScrollView>());
			Make.Set(shop, "grid", Make.Child<UIGrid>(scrollView, "Grid"));
			Make.Set(shop, "DPCountLabel", Make.Label(shop.gameObject, "DP"));
		}

		// The rows: the window button (disabled for an owned or not yet buyable row) buys.
		static void EventRow(GameObject go)
		{
			EventShopListItem row = go.AddComponent<EventShopListItem>();
			row.window = Make.Button(go, "Window", row.OnClickOk).gameObject;
			row.summary = Make.Label(go, "Summary").gameObject;
			row.reward = Make.Label(go, "Reward").gameObject;
			row.price = Make.Label(go, "Price").gameObject;
			row.thumbnail = Make.Child<UISprite>(go, "Thumbnail").gameObject;
		}

		static void EvidenceRow(GameObject go)
		{
			EvidenceShopListItem row = go.AddComponent<EvidenceShopListItem>();
			row.window = Make.Button(go, "Window", row.OnClickOk).gameObject;
			row.summary = Make.Label(go, "Summary").gameObject;
			row.price = Make.Label(go, "Price").gameObject;
			row.thumbnail = Make.Child<UISprite>(go, "Thumbnail").gameObject;
		}

		static void FoodRow(GameObject go)
		{
			FoodShopListItem row = go.AddComponent<FoodShopListItem>();
			row.window = Make.Button(go, "Window", row.OnClickOk).gameObject;
			row.itemName = Make.Label(go, "ItemName").gameObject;
			row.summary = Make.Label(go, "Summary").gameObject;
			row.reward = Make.Label(go, "Reward").gameObject;
			row.price = Make.Label(go, "Price").gameObject;
			row.thumbnail = Make.Child<UISprite>(go, "Thumbnail").gameObject;
		}

		static void FoodNumberRow(GameObject go)
		{
			FoodNumberShopListItem row = go.AddComponent<FoodNumberShopListItem>();
			row.window = Make.Button(go, "Window", row.OnClickOk).gameObject;
			row.lv = Make.Label(go, "Lv").gameObject;
			row.summary = Make.Label(go, "Summary").gameObject;
			row.price = Make.Label(go, "Price").gameObject;
			row.dummyText = Make.Label(go, "DummyText", "入手済み").gameObject;
		}

		static void PurchaseScreens(GameObject root)
		{
			GameObject go = Make.Node("PurchaseScene", root);
			PurchaseSceneManager manager = go.AddComponent<PurchaseSceneManager>();

			PurchaseController screen = Make.Hidden("Purchase", go).AddComponent<PurchaseController>();
			screen.scrollView = Make.Node("ScrollView", screen.gameObject);
			screen.scrollView.AddComponent<UIScrollView>();
			screen.grid = Make.Child<UIGrid>(screen.scrollView, "Grid").gameObject;
			screen.itemTemplate = Make.Hidden("PurchaseItem", screen.gameObject);
			PurchaseListItem row = screen.itemTemplate.AddComponent<PurchaseListItem>();
			row.window = Make.Button(screen.itemTemplate, "Window", row.OnClickOk).gameObject;
			row.summary = Make.Label(screen.itemTemplate, "Summary").gameObject;
			row.price = Make.Label(screen.itemTemplate, "Price").gameObject;
			Make.Button(screen.gameObject, "BackBtn", manager.PrevMenue);
			Make.Button(screen.gameObject, "CloseBtn", manager.CloseMenue);
		}

		static void ConfigScreens(GameObject root)
		{
			GameObject go = Make.Node("ConfigScene", root);
			ConfigSceneManager manager = go.AddComponent<ConfigSceneManager>();

			ConfigSceneController config = Make.Hidden("Config", go).AddComponent<ConfigSceneController>();
			config.menuScene = manager;
			UIButton notification = Make.Button(config.gameObject, "NotificationSwitch", config.OnClickNotification);
			notification.gameObject.AddComponent<UISprite>();
			config.notificationSwitchObject = notification.gameObject;
			Make.Button(config.gameObject, "ReviewBtn", config.OnClickReview);
			Make.Button(config.gameObject, "OfficialSiteBtn", config.OnClickOfficialSite);
			Make.Button(config.gameObject, "SupportBtn", config.OnClickSupport);
			Make.Button(config.gameObject, "SerialBtn", config.OnClickSerial);
			Make.Button(config.gameObject, "LicenseBtn", config.OnClickLicense);
			Make.Button(config.gameObject, "AgreementBtn", config.OnClickAgreement);
			Make.Button(config.gameObject, "CreditBtn", config.OnClickCredit);
			// ConfigSceneManager wires it to the ads listing itself.
			manager.showAdsBtnSet = Make.Button(config.gameObject, "ShowAdsBtnSet").gameObject;
			Make.Button(config.gameObject, "CloseBtn", manager.CloseMenue);

			LicenseSceneController license = Make.Hidden("License", go).AddComponent<LicenseSceneController>();
			license.menuScene = manager;
			license.Contents = Make.Node("Contents", license.gameObject).transform;
			license.webviewPrefab = Resources.Load<WebViewController>(WebViewPrefab);
			Make.Button(license.gameObject, "BackBtn", license.PrevMenue_);
			Make.Button(license.gameObject, "CloseBtn", license.CloseMenue_);

			CreditSceneController credit = Make.Hidden("Credit", go).AddComponent<CreditSceneController>();
			credit.scrollView = Make.Node("ScrollView", credit.gameObject);
			credit.scrollView.AddComponent<UIScrollView>();
			Make.Button(credit.gameObject, "BackBtn", manager.PrevMenue);
			Make.Button(credit.gameObject, "CloseBtn", manager.CloseMenue);

			AgreementSceneController agreement = Make.Hidden("Agreement", go).AddComponent<AgreementSceneController>();
			agreement.menuScene = manager;
			agreement.Contents = Make.Node("Contents", agreement.gameObject).transform;
			agreement.webviewPrefab = Resources.Load<WebViewController>(WebViewPrefab);
			Make.Button(agreement.gameObject, "BackBtn", agreement.PrevMenue_);
			Make.Button(agreement.gameObject, "CloseBtn", agreement.CloseMenue_);
		}

		/// <summary>The debug screen: it hides itself in a release build and fills its list in a debug build.</summary>
		static void DebugScreen(GameObject root)
		{
			GameObject go = Make.Node("DebugScene", root);
			DebugSceneManager screen = go.AddComponent<DebugSceneManager>();
			screen.scrollView = Make.Node("ScrollView", go);
			screen.scrollView.AddComponent<UIScrollView>();
			screen.grid = Make.Child<UIGrid>(screen.scrollView, "Grid").gameObject;
			screen.buttonTemplate = Make.Hidden("ButtonTemplate", go);
			UIButton button = Make.Button(screen.buttonTemplate, "Background", screen.OnClickItem);
			Make.Label(button.gameObject, "Label");
		}
	}
}
