using UnityEngine;
using System;

/// <summary>
/// Counts the two play-data timers: the event point recovery (one point each interval while below
/// the maximum, caught up from lastSaveTime when the scene starts) and the wait for the fever
/// encounter (only while counting is switched on).
/// </summary>
public class TimeManager : SingletonMonoBehaviour<TimeManager> {

	/// <summary> 捜査ポイント1回復にかかる秒数 </summary>
	[SerializeField]
	private float eventRecoverySeconds = 600f;

	private bool isCountFeverTime = true;

	/// <summary> 次の1ポイントまでの秒数 (満タンなら0) </summary>
	int secondsToNextPoint {
		get {
			if (isEventPointFull) { return 0; }
			return (int)Math.Ceiling(PersonalData.playData.eventTimer);
		}
	}

	bool isEventPointFull {
		get { return PersonalData.playData.eventPoint >= PersonalData.EventPointMaxValue; }
	}

	public int displayMinutes {
		get { return secondsToNextPoint / 60; }
	}

	public int displaySeconds {
		get { return secondsToNextPoint % 60; }
	}

	/// <summary>
	/// Seconds until the points are full again.
	/// </summary>
	public int eventTimerRamaining {
		get {
			if (isEventPointFull) { return 0; }
			int lack = PersonalData.EventPointMaxValue - PersonalData.playData.eventPoint;
			return secondsToNextPoint + (int)((lack - 1) * eventRecoverySeconds);
		}
	}

	static long now {
		get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
	}

	protected override void Awake () {
		base.Awake ();
		// 前回の記録から経った時間の分を回復させる
		long lastSaveTime = PersonalData.playData.lastSaveTime;
		if (lastSaveTime > 0 && now > lastSaveTime) {
			CountEventTimer(now - lastSaveTime);
		}
		PersonalData.playData.lastSaveTime = now;
	}

	void Update () {
		CountEventTimer(Time.deltaTime);
		CountFeverTime(Time.deltaTime);
		// 次にセーブされたとき、この時刻から回復が続く
		PersonalData.playData.lastSaveTime = now;
	}

	public void SwitchCountFeverTime (bool isCount) {
		isCountFeverTime = isCount;
	}

	void CountEventTimer (double delta) {
		PlayData data = PersonalData.playData;
		if (isEventPointFull) {
			// 満タンの間は、次に使ったときのために1回分をためておく
			data.eventTimer = eventRecoverySeconds;
			return;
		}
		double timer = data.eventTimer - delta;
		bool isRecovered = false;
		while (timer <= 0 && !isEventPointFull) {
			PersonalData.RestoreEventTime(1);
			timer += eventRecoverySeconds;
			isRecovered = true;
		}
		data.eventTimer = isEventPointFull ? eventRecoverySeconds : timer;
		if (isRecovered) {
			Debug.Log("捜査ポイント回復: " + data.eventPoint);
			SaveLoad.Save(data);
		}
	}

	void CountFeverTime (float delta) {
		if (!isCountFeverTime) { return; }
		PlayData data = PersonalData.playData;
		data.waitForFeverMode = data.waitForFeverMode - delta;
		if (data.waitForFeverMode <= 0) {
			SingletonMonoBehaviour<FeverSceneManager>.Instance.RandomEncount();
		}
	}
}
