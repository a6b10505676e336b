/*
 * Maps menu identifiers to UI state objects. Each enum value selects a prefab name, the name of
 * its parent layer, and load paths under a per-category folder. The RequireMenue overloads pick
 * the state class from the enum type and return a new instance, which callers pass to
 * MenueController to open or close the screen.
 */
using UnityEngine;

public class Menue {
	public enum Album
	{
		Top,
		DeadlyList, // 犯人リスト画面
		DeadlyDetail,// 犯人詳細画面
		NickNameList, // あだ名リスト画面
		NickNameDetail, // あだ名詳細画面
	}
	public enum PowerUp
	{
		Top,
		EventShop,
		EvidenceShop,
		FoodShop,
		FoodNumberShop,
	}
	public enum Settings
	{
		Top,
	}
	public enum Purchase
	{
		Top,
	}

	/// <summary>
	/// Every call returns a fresh object; callers that need the same state for both open and close
	/// keep their own reference.
	/// </summary>
	public static BaseUIState RequireMenue(Menue.PowerUp menueType) {
		return new PowerUpMenue ( menueType );
	}
	public static BaseUIState RequireMenue(Menue.Album menueType) {
		return new AlbumMenue ( menueType );
	}
	public static BaseUIState RequireMenue(Menue.Settings menueType) {
		return new SettingsMenue ( menueType );
	}
	public static BaseUIState RequireMenue(Menue.Purchase menueType) {
		return new PurchaseMenue ( menueType );
	}
}

public class PowerUpMenue : BaseUIState {
	public PowerUpMenue ( Menue.PowerUp setState ) {
		currentState = setState;
	}

	public Menue.PowerUp currentState { get; private set; }

	/// <summary>
	/// An unlisted value gives null, and resourcePath then formats to the bare folder
	/// "Prefabs/Menue/PowerUp/".
	/// </summary>
	public override string objName { 
		get {
			switch (currentState) {
			case Menue.PowerUp.Top: return "PowerUp_Top";
			case Menue.PowerUp.EventShop: return "EventShop";
			case Menue.PowerUp.EvidenceShop: return "EvidenceShop";
			case Menue.PowerUp.FoodShop: return "FoodShop";
			case Menue.PowerUp.FoodNumberShop: return "FoodNumberShop";
			default: return null;
			}
		}
	}

	public override string parentName {
		get {
			switch (currentState) {
			// Each layer name is the object name plus "_Layer", except Top, which maps from
			// PowerUp_Top.
			case Menue.PowerUp.Top: return "PowerUp_Top_Layer";
			case Menue.PowerUp.EventShop: return "EventShop_Layer";
			case Menue.PowerUp.EvidenceShop: return "EvidenceShop_Layer";
			case Menue.PowerUp.FoodShop: return "FoodShop_Layer";
			case Menue.PowerUp.FoodNumberShop: return "FoodNumberShop_Layer";
			default: return null;
			}
		}
	}

	/// <summary>
	/// For example, FoodShop yields "Prefabs/Menue/PowerUp/FoodShop".
	/// </summary>
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Menue/PowerUp/{0}", objName);
		} 
	}

	/// <summary>
	/// Templates share one folder across all menu categories, so object names must not collide
	/// between categories.
	/// </summary>
	public override string templatePath {
		get {
			return string.Format("Prefabs/Menue/Template/{0}", objName);
		}
	}
}

/// <summary>
/// The album category follows the same scheme as power-up, with prefabs loaded from the Album
/// folder.
/// </summary>
public class AlbumMenue : BaseUIState {
	public AlbumMenue ( Menue.Album setState ) {
		currentState = setState;
	}
	
	public Menue.Album currentState { get; private set; }

	public override string objName { 
		get {
			switch (currentState) {
			case Menue.Album.Top: return "Album_Top";
			case Menue.Album.DeadlyList: return "DeadlyList";
			case Menue.Album.DeadlyDetail: return "DeadlyDetail";
			case Menue.Album.NickNameList: return "NickNameList";
			case Menue.Album.NickNameDetail: return "NickNameDetail";
			default: return null;
			}
		}
	}
	
	public override string parentName {
		get {
			switch (currentState) {
			case Menue.Album.Top: return "Album_Top_Layer";
			case Menue.Album.DeadlyList: return "DeadlyList_Layer";
			case Menue.Album.DeadlyDetail: return "DeadlyDetail_Layer";
			case Menue.Album.NickNameList: return "NickNameList_Layer";
			case Menue.Album.NickNameDetail: return "NickNameDetail_Layer";
			default: return null;
			}
		}
	}
	
	public override string resourcePath {
		get {
			// For example, DeadlyDetail yields "Prefabs/Menue/Album/DeadlyDetail".
			return string.Format("Prefabs/Menue/Album/{0}", objName);
		} 
	}
	
	public override string templatePath {
		get {
			return string.Format("Prefabs/Menue/Template/{0}", objName);
		}
	}
}

/// <summary>
/// The settings category has only a Top screen; any other value gives null names.
/// </summary>
public class SettingsMenue : BaseUIState {
	public SettingsMenue ( Menue.Settings setState ) {
		currentState = setState;
	}
	
	public Menue.Settings currentState { get; private set; }

	public override string objName { 
		get {
			switch (currentState) {
			case Menue.Settings.Top: return "Settings_Top";
			default: return null;
			}
		}
	}
	
	public override string parentName {
		get {
			switch (currentState) {
			case Menue.Settings.Top: return "Settings_Top_Layer";
			default: return null;
			}
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Menue/Settings/{0}", objName);
		} 
	}
	
	public override string templatePath {
		get {
			return string.Format("Prefabs/Menue/Template/{0}", objName);
		}
	}
}

/// <summary>
/// The purchase category has only a Top screen and loads from the Purchase folder.
/// </summary>
public class PurchaseMenue : BaseUIState {
	public PurchaseMenue ( Menue.Purchase setState ) {
		currentState = setState;
	}
	
	public Menue.Purchase currentState { get; private set; }

	public override string objName { 
		get {
			switch (currentState) {
			case Menue.Purchase.Top: return "Purchase_Top";
			default: return null;
			}
		}
	}
	
	public override string parentName {
		get {
			switch (currentState) {
			case Menue.Purchase.Top: return "Purchase_Top_Layer";
			default: return null;
			}
		}
	}
	
	public override string resourcePath {
		get {
			return string.Format("Prefabs/Menue/Purchase/{0}", objName);
		} 
	}
	
	public override string templatePath {
		get {
			return string.Format("Prefabs/Menue/Template/{0}", objName);
		}
	}
}
