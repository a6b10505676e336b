/*
 * Holds one player's saved game state as a serializable object whose property setters clamp every
 * incoming value into a valid range, several of them reading the bounds from
 * PersonalData.commonResources or PersonalData.maxLv. Unlock lists keep unique string keys, and
 * the getters for nicknames, foods and events add a default first entry when the list is empty.
 * Setting arrestValue can also raise bestArrestValue, and adding a food triggers
 * PersonalData.UpdateFoodLv. ExtraCount and TutorialStatus hold counters and cleared tutorials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class PlayData
{
	private string _userID = "0";
	private string _uuid;
	private int _characterID = 1;
	private int _lv = 1;
	private long _exp;
	private long _remaindExp;
	private long _arrestValue;
	private long _bestArrestValue;
	private int _generation = 1;
	private int _dekaPoint;
	private float _deadBonus = 1.0f;
	/// <summary>
	/// These four fields are public, so writing them directly skips the clamping done by the
	/// matching properties below.
	/// </summary>
	public double _waitForFeverMode;
	public double _eventTimer;
	public int _eventPoint = PersonalData.EventPointMaxValue;
	public long _lastSaveTime;
	private int _foodLv = 1;
	private int _foodNumberLv = 1;
	private int _spawnFoodLimit = 5;
	private int _savedSpawnFood = 5;
	private List<string> _myNickNameList = new List<string> ();
	private List<string> _myFoodList = new List<string> ();
	private List<string> _myEvidenceList = new List<string> ();
	private List<string> _myEventList = new List<string> ();
	private List<MyDeadlyList> _myDeadlyList = new List<MyDeadlyList> ();

	public bool configNotificationIsEnable = true;

	public TutorialStatus tutorialStatus = new TutorialStatus ();

	public ExtraCount extraCount = new ExtraCount ();

	public string userID {
		get {
			return _userID;
		}
		set {
			_userID = value;
		}
	}

	public string uuid {
		get {
			return _uuid;
		}
		set {
			_uuid = value;
		}
	}

	public int characterID {
		get {
			return _characterID;
		}
		set {
			// Bounds come from the first and last entries of characterList. With ids 1 to 10,
			// setting 0 stores 1 and setting 12 stores 10.
			int min = PersonalData.commonResources.characterList.First ().id;
			int max = PersonalData.commonResources.characterList.Last ().id;
			int v = (value >= min) ? value : min;
			v = (v <= max) ? v : max; 
			_characterID = v;
		}
	}
	//Level
	public int lv {
		get {
			return _lv;
		}
		set {
			
			//0以下には出来ない
			int min = 1;
			int v = (value > 0) ? value : min;
			int max = PersonalData.maxLv;

			//限界Lvを超えた数値にはできない
			v = (v <= max) ? v : max; 
			_lv = v;
		}
	}

	public long exp {
		get {
			return _exp;
		}
		set {
			long v = (value >= 0) ? value : 0;
			_exp = v;
		}
	}

	public long remaindExp {
		get {
			return _remaindExp;
		}
		set {
			long v = (value >= 0) ? value : 0;
			_remaindExp = v;
		}
	}

	public long arrestValue {
		get {
			return _arrestValue;
		}
		set {
			long v = (value >= 0) ? value : 0; 
			// The comparison uses the clamped value, so a negative input is stored as 0 and never
			// raises the best record.
			_arrestValue = v;

			//If current arrest value is greater than the best value, update the best value
			if (_arrestValue > bestArrestValue) {
				Debug.LogError ("best記録を更新");
				// This is the only way bestArrestValue changes, because its setter is private. It
				// therefore only grows while arrestValue is set through this property.
				bestArrestValue = _arrestValue;
			}
		}
	}

	public long bestArrestValue {
		get {
			return _bestArrestValue;
		}
		private set {
			long v = (value >= 0) ? value : 0; 
			_bestArrestValue = v;
		}
	}
	//Generation
	public int generation {
		get {
			return _generation;
		}
		set {
			// Zero or negative input becomes 1, so generation starts counting at 1.
			int v = (value > 0) ? value : 1; 
			_generation = v;
		}
	}

	public int dekaPoint {
		get {
			return _dekaPoint;
		}
		set {
			int v = (value >= 0) ? value : 0; 
			_dekaPoint = v;
		}
	}

	public float deadBonus {
		get {
			return _deadBonus;
		}
		set {
			// Values below 1.0 become 1.0, so the bonus can never shrink a result it multiplies.
			float v = (value >= 1.0f) ? value : 1.0f; 
			_deadBonus = v;
		}
	}
	//Fever Waiting Time
	public double waitForFeverMode {
		get {
			return _waitForFeverMode;
		}
		set {
			double v = (value >= 0f) ? value : 0f; 
			_waitForFeverMode = v;
		}
	}

	//Event Timer
	public double eventTimer {
		get {
			return _eventTimer;
		}
		set {
			double v = (value >= 0f) ? value : 0f; 
			_eventTimer = v;
		}
	}

	//Event Point
	public int eventPoint {
		get {
			return _eventPoint;
		}
		set {

			int v = (value >= 0) ? value : 0; 
			_eventPoint = v;

			// Capped at EventPointMaxValue, the starting value, so 5 is stored as 3 and -2 as 0.
			if (_eventPoint > PersonalData.EventPointMaxValue) {
				_eventPoint = PersonalData.EventPointMaxValue;
			}
		}
	}

	//Last Save Time
	public long lastSaveTime {
		get {
			return _lastSaveTime;
		}
		set {
			long v = (value >= 0) ? value : 0; 
			_lastSaveTime = v;
		}
	}

	//Food Lv
	public int foodLv {
		get {
			return _foodLv;
		}
		set {
			// The upper bound is the number of food entries. If foodList were empty, max would be
			// 0 and any value would be stored as 0.
			int max = PersonalData.commonResources.foodList.Count;
			int v = (value > 0) ? value : 1; 
			v = (max >= v) ? v : max;
			_foodLv = v;
		}
	}

	//FoodNumberLv
	public int foodNumberLv {
		get {
			return _foodNumberLv;
		}
		set {
			int max = PersonalData.commonResources.foodNumberList.Count;
			int v = (value > 0) ? value : 1; 
			v = (max >= v) ? v : max;
			_foodNumberLv = v;
		}
	}

	//Spawn Food Limit
	public int spawnFoodLimit {
		get {
			return _spawnFoodLimit;
		}
		set {
			// The range is the number values of the first and last foodNumberList entries. Values
			// outside it are pulled to the nearer end.
			int min = PersonalData.commonResources.foodNumberList.First ().number;
			int max = PersonalData.commonResources.foodNumberList.Last ().number;
			int v = (value >= min) ? value : min; 
			v = (max >= v) ? v : max;
			_spawnFoodLimit = v;
		}
	}

	//Saved Spawn Food
	public int savedSpawnFood {
		get {
			return _savedSpawnFood;
		}
		set {
			int v = (value >= 0) ? value : 0; 
			_savedSpawnFood = v;
		}
	}

	//Nick Name
	public List<string> myNickNameList {
		get {
			// An empty list is seeded with the first character's nickname key before being read.
			// First() throws if characterList is empty.
			if (!_myNickNameList.Any ()) {
				AddNickNameList (PersonalData.commonResources.characterList.First ().nickNamekey);
			}
			// A copy is returned, so changes by the caller do not reach the stored list. New
			// entries must go through AddNickNameList.
			return new List<string> (_myNickNameList);
		}
		private set {
			_myNickNameList = value;
		}
	}

	public bool AddNickNameList (string value)
	{
		if (_myNickNameList.Contains (value)) {
			return false;
		}
		_myNickNameList.Add (value);
		return true;
	}

	//Food
	public List<string> myFoodList {
		get {
			if (!_myFoodList.Any ()) {
				AddFoodList (PersonalData.commonResources.foodList.First ().foodNameKey);
			}
			// Unlike myNickNameList, the live list is returned, so callers can change it directly
			// and bypass the duplicate check.
			return _myFoodList;
		}
		private set {
			_myFoodList = value;
		}
	}

	public bool AddFoodList (string value)
	{
		if (_myFoodList.Contains (value)) {
			return false;
		}
		_myFoodList.Add (value);
		// Food level is recomputed right after the new key is stored, so UpdateFoodLv sees the
		// updated list.
		PersonalData.UpdateFoodLv ();
		return true;
	}

	//Criminal Evidence
	public List<string> myEvidenceList {
		get {
			return _myEvidenceList;
		}
		private set {
			_myEvidenceList = value;
		}
	}

	public bool addEvidenceList (string value)
	{
		if (_myEvidenceList.Contains (value)) {
			return false;
		}
		_myEvidenceList.Add (value);
		return true;
	}

	//Event
	public List<string> myEventList {
		get {
			if (!_myEventList.Any ()) {
				// The first event key is added on first read, so an empty save still starts with
				// one event unlocked.
				addEventList (PersonalData.commonResources.eventList.First ().eventKey);
			}
			return _myEventList;
		}
		private set {
			_myEventList = value;
		}
	}

	public bool addEventList (string value)
	{
		if (_myEventList.Contains (value)) {
			return false;
		}
		_myEventList.Add (value);
		return true;
	}

	public List<MyDeadlyList> myDeadlyList {
		get {
			return _myDeadlyList;
		}
		private set {
			_myDeadlyList = value;
		}
	}

	/// <summary>
	/// Unlike the other Add methods, there is no duplicate check and no return value.
	/// </summary>
	public void AddMyDeadlyList (MyDeadlyList item)
	{
		_myDeadlyList.Add (item);
	}
}

[Serializable]
public class ExtraCount
{
	public int eatAnpanCount	= 0;
	public int successiveLoginDayCount	= 1;
	/// <summary>
	/// DateTime.Now is taken when the object is constructed, in local time.
	/// </summary>
	public DateTime lastLoginAt	= DateTime.Now;
	public int applicationStartCount	= 1;
}

[Serializable]
public class TutorialStatus
{
	public List<int> clearedList;

	public TutorialStatus ()
	{
		clearedList = new List<int> ();
	}

	/// <summary>
	/// Returns false and leaves the list unchanged if the tutorial is already cleared, so each
	/// tutorial is recorded at most once.
	/// </summary>
	public bool ClearTutorial (TutorialMaster tutorial)
	{
		if (IsClear (tutorial)) {
			return false;
		} else {
			// The enum is stored as its int value, so renumbering TutorialMaster would change
			// which saved entries match.
			clearedList.Add ((int)tutorial);
			return true;
		}
	}

	public bool IsClear (TutorialMaster tutorial)
	{

		return clearedList.Contains ((int)tutorial);
	}
}
