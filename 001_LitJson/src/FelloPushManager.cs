/*
 * Schedules and cancels local notifications through the FelloPush component on the same
 * GameObject, each identified by a tag. One notification fires when event points are fully
 * recovered; two login reminders fire 72 and 168 hours from the call. Every schedule is skipped
 * while the player's notification setting is off, and turning the setting off cancels all three
 * known tags.
 */
using UnityEngine;
using System;

public class FelloPushManager : SingletonDontDestroyOnLoadMonoBehaviour<FelloPushManager>
{
	// 捜査ポイント回復通知
	const string EVENTPT_MAX = "eventpt_max";

	// ログイン催促通知（長）
	const string REMIND_LOGIN_LONG = "remind_login_l";
	// ログイン催促通知（短）
	const string REMIND_LOGIN_SHORT = "remind_login_s";

	// 3日=72時間
	const int REMIND_LOGIN_HOURS_SHORT = 72;
	// 7日=168時間
	const int REMIND_LOGIN_HOURS_LONG  = 168;
	
	FelloPush _felloPush;

	FelloPush felloPush
	{
		get
		{
			// Found once on first use and then cached.
			if (_felloPush == null) _felloPush = gameObject.GetComponent<FelloPush> ();
			return _felloPush;
		}
	}
	
	public bool IsSettingNotifiationEnable
	{
		get
		{
			return PersonalData.playData.configNotificationIsEnable;
		}
	}

	/// <summary>
	/// 通知を有効にするかどうかの設定
	/// </summary>
	/// <param name="enabled">If set to <c>true</c> enabled.</param>
	public void SetNotificationsEnabled(bool enabled)
	{
		felloPush.SetNotificationsEnabled (enabled);

		// Turning notifications on reschedules only the event-point notification. Login reminders
		// are left to UpdateRemindLogin.
		if (enabled) 
		{
			// 通知ON時
			UpdateEventPt();
			// ログイン催促の更新は起動時、復帰時の１日一回にする
		} 
		else
		{
			// 通知OFF時
			CancelAllNotification();
		}
	}

	/// <summary>
	/// 全ての通知をキャンセルする
	/// </summary>
	public void CancelAllNotification()
	{
		felloPush.CancelLocalNotification (EVENTPT_MAX);
		felloPush.CancelLocalNotification (REMIND_LOGIN_SHORT); 
		felloPush.CancelLocalNotification (REMIND_LOGIN_LONG);
	}

	/// <summary>
	/// 通知を追加する
	/// </summary>
	/// <param name="message">Message.</param>
	/// <param name="date">Date.</param>
	/// <param name="tag">Tag.</param>
	private void SceduleNotification(string message, DateTime date, string tag)
	{
		// When the setting is off, a schedule request does nothing, even from TestNotification.
		if (!IsSettingNotifiationEnable) 
		{
			return;
		}
		Debug.Log(string.Format("通知設定: {0} | {1}", tag, date.ToString()));
		felloPush.ScheduleLocalNotification (message, date, tag);
	}

	/// <summary>
	/// 捜査ポイントが回復を通知する内容を更新する
	/// </summary>
	public void UpdateEventPt()
	{
		// Seconds until event points are full. Zero or less means they are already full, so any
		// pending notification is cancelled instead.
		int second = SingletonMonoBehaviour <TimeManager>.Instance.eventTimerRamaining;
		Debug.Log(string.Format("全回復まで {0} 秒", second));
		
		// 回復済みの場合
		if (second <= 0) 
		{
			// 全通知キャンセル
			felloPush.CancelLocalNotification(EVENTPT_MAX);
			Debug.Log("通知キャンセル");
			return;
		}
		
		// 秒単位で回復時間設定
		DateTime date = DateTime.UtcNow.AddSeconds(second);
		
		// 捜査ポイント回復時刻に通知
		SceduleNotification("捜査ポイントが回復した。捜査に行けるようになったぞ！", date, EVENTPT_MAX);
	}
	
	/// <summary>
	/// ログイン催促通知を更新する
	/// </summary>

	// 起動時、復帰時の1日1回に呼ぶ
	public void UpdateRemindLogin()
	{
		// 3日後(合計72時間後)
		DateTime date1 = DateTime.UtcNow.AddHours(REMIND_LOGIN_HOURS_SHORT);
		// Each call sets both reminders relative to the current time, so calling again pushes them
		// later.
		SceduleNotification ("ボスだ。いや、殉職してやしないかと心配になってな。", date1, REMIND_LOGIN_SHORT);
		
		// 7日後(合計168時間後)
		DateTime date2 = DateTime.UtcNow.AddHours(REMIND_LOGIN_HOURS_LONG);
		SceduleNotification ("ボスだ。元気か？こっちが寂しくて殉職してしまいそうだ・・・！", date2, REMIND_LOGIN_LONG);
	}

	public void TestNotification(int second)
	{
		// Only in debug builds. The "test" tag is not among those that CancelAllNotification
		// cancels.
		if (Debug.isDebugBuild) 
		{
			Debug.Log ("SetUpTestNotification");
			DateTime date = DateTime.UtcNow;
			date = date.AddSeconds (second);
			SceduleNotification (second + "秒経過", date, "test");
		}
	}

	public void SwitchConfigNotificationIsEnable()
	{
		// Flips the stored setting first, then applies the new value.
		PersonalData.SwitchConfigNotificationIsEnable();
		SetNotificationsEnabled(PersonalData.playData.configNotificationIsEnable);
	}
}
