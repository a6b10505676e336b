/*
 * Defines one sudden-death rule per class, each built on BaseGameOverSuddenManager so that every
 * rule has a single static instance. Each constructor sets deadlyKey, and the TryDead overrides
 * check a counter against a threshold before attempting the death. The application-start and
 * successive-login rules update a persisted counter in SetTryDead and queue themselves on
 * GameOverSuddenQueue, so their check runs later. The camera and mirror-ball counters are plain
 * instance fields rather than PersonalData, so they reset when the process restarts. The
 * device-swing, no-action and secret-area classes do not override TryDead and use the base
 * version.
 */
using UnityEngine;
using RenreVik;

/// <summary>
/// あんぱんの食べ過ぎで殉職
/// </summary>
public class DeadByAnpanManager : BaseGameOverSuddenManager<DeadByAnpanManager>, IGameOverSuddenManager {

	private const int EAT_ANPAN_COUNT = 100;

	public DeadByAnpanManager() {
		deadlyKey = "DeadlyList_15";
	}

	/// <summary>
	/// Every call counts one more anpan in PersonalData before the check, so once the count reaches
	/// 100 every later call attempts the death. It calls GameOverSuddenManager directly and skips
	/// the base class's null-key check and log.
	/// </summary>
	public override bool TryDead () {
		// あんぱんにかじられた回数をインクリメント
		PersonalData.IncrementEatAnpanCount();
		if(PersonalData.playData.extraCount.eatAnpanCount >= EAT_ANPAN_COUNT) {
			return SingletonMonoBehaviour<GameOverSuddenManager>.Instance.TryDead (deadlyKey);
		}
		return false;
	}
}

/// <summary>
/// アプリを起動しすぎて殉職
/// </summary>
public class DeadByApplicationStartManager : BaseGameOverSuddenManager<DeadByApplicationStartManager>, IGameOverSuddenManager {

	private const int APPLICATION_START_COUNT = 718;

	public DeadByApplicationStartManager() {
		deadlyKey = "DeadlyList_20";
	}

	/// <summary>
	/// Increments the launch counter now and enqueues this rule; the threshold is checked only when
	/// the queue runs ExecuteAll.
	/// </summary>
	public void SetTryDead () {
		PersonalData.IncrementApplicationStartCount();
		BaseSingleton<GameOverSuddenQueue>.Instance.EnQueue(this);
	}

	public override bool TryDead () {
		if(PersonalData.playData.extraCount.applicationStartCount >= APPLICATION_START_COUNT) {
			return base.TryDead();
		}
		return false;
	}
}

/// <summary>
/// カメラを撮りすぎて殉職
/// </summary>
public class DeadByCameraManager : BaseGameOverSuddenManager<DeadByCameraManager>, IGameOverSuddenManager {

	private const int CAMERA_COUNT = 10;
	/// <summary>
	/// Held only in this singleton's memory, so the count covers the current run of the app; the
	/// tenth call and every call after it try the death.
	/// </summary>
	private int countScreenShot;

	public DeadByCameraManager() {
		deadlyKey = "DeadlyList_13";
	}

	public override bool TryDead () {
		// 撮影回数をインクリメント
		countScreenShot++;
		if(countScreenShot >= CAMERA_COUNT) {
			return base.TryDead();
		}
		return false;
	}
}

/// <summary>
/// デバイスを振り過ぎて殉職
/// </summary>
public class DeadByDeviceSwingManager : BaseGameOverSuddenManager<DeadByDeviceSwingManager>, IGameOverSuddenManager {

	/// <summary>
	/// Public, unlike the other thresholds, so code outside this class can read the swing duration.
	/// </summary>
	public const int SWING_DEVICE_SECONDS = 30;

	public DeadByDeviceSwingManager() {
		deadlyKey = "DeadlyList_14";
	}
}

/// <summary>
/// ロードしたまま10分放置で殉職
/// </summary>
public class DeadByNoActionManager : BaseGameOverSuddenManager<DeadByNoActionManager>, IGameOverSuddenManager {

	public DeadByNoActionManager() {
		deadlyKey = "DeadlyList_19";
	}

	// 放置制限時間
	public static readonly float NOACTION_LIMIT_SECONDS = 600;
}

/// <summary>
/// 連続でログインしすぎて殉職
/// </summary>
public class DeadBySuccesiveLoginManager : BaseGameOverSuddenManager<DeadBySuccesiveLoginManager>, IGameOverSuddenManager {

	private const int SUCCESSIVE_LOGIN_COUNT = 10;

	public DeadBySuccesiveLoginManager() {
		deadlyKey = "DeadlyList_17";
	}
	
	/// <summary>
	/// Updates the stored consecutive-login day count first, so the later queued TryDead sees
	/// today's value; ten or more days triggers the death attempt.
	/// </summary>
	public void SetTryDead() {
		PersonalData.UpdateLoginDayCount();
		BaseSingleton<GameOverSuddenQueue>.Instance.EnQueue(this);
	}

	public override bool TryDead () {
		// 連続ログイン日数を判定
		if(PersonalData.playData.extraCount.successiveLoginDayCount >= SUCCESSIVE_LOGIN_COUNT) {
			return base.TryDead ();
		}
		return false;
	}
}

/// <summary>
/// ミラーボールをタップしすぎて殉職
/// </summary>
public class DeadByTapMirrorBallManager : BaseGameOverSuddenManager<DeadByTapMirrorBallManager>, IGameOverSuddenManager {

	private const int FOR_DROP_COUNT = 50;

	private int currentCount = 0;

	public DeadByTapMirrorBallManager() {
		deadlyKey = "DeadlyList_16";
	}

	/// <summary>
	/// Resets the tap count so each counting session starts at zero; without a call here, taps from
	/// earlier sessions keep adding up.
	/// </summary>
	public void CountStart () {
		currentCount = 0;
	}

	/// <summary>
	/// After CountStart, the 50th tap reaches base TryDead, and every tap after that tries again
	/// until CountStart resets the count.
	/// </summary>
	public override bool TryDead () {
		// ミラーボールのタップ数をインクリメント
		currentCount++;

		if(currentCount >= FOR_DROP_COUNT) {
			return base.TryDead();
		}
		return false;
	}
}

/// <summary>
/// ノウハウを見すぎて殉職
/// </summary>
public class DeadByTapSecretAreaManager : BaseGameOverSuddenManager<DeadByTapSecretAreaManager>, IGameOverSuddenManager {

	public DeadByTapSecretAreaManager() {
		deadlyKey = "DeadlyList_18";
	}
}
