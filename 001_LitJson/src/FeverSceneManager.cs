using UnityEngine;
using System.Collections;

/// <summary>
/// The fever: when TimeManager's wait runs out the police woman walks across the main view; a tap
/// on her starts fever mode, the FeverScene screen for PersonalData.FEVER_DURATION seconds.
/// </summary>
public class FeverSceneManager : SingletonMonoBehaviour<FeverSceneManager> {

	public GameObject policeWomanLayer;
	public GameObject feverSceneLayer;

	/// <summary> 婦警が現れるまでの待ち時間(秒) </summary>
	public float encountWaitSeconds = 60f;

	private GameObject policeWoman;
	private GameObject feverScene;

	void Start () {
		// 初回起動などで待ち時間がなければ、ここから数え始める
		if (PersonalData.playData.waitForFeverMode <= 0) {
			ResetEncount();
		}
	}

	/// <summary>
	/// The police woman walks across once; while she is on stage no other one appears.
	/// </summary>
	public void RandomEncount () {
		if (policeWoman != null) { return; }
		Debug.Log("婦警が出現");
		ResetEncount();
		policeWoman = NGUITools.AddChild(policeWomanLayer, Resources.Load<GameObject>("Prefabs/Character/PoliceWoman"));
		policeWoman.name = "PoliceWoman";
	}

	public void ResetEncount () {
		PersonalData.playData.waitForFeverMode = encountWaitSeconds;
	}

	public void StartFeverMode () {
		if (feverScene != null) { return; }
		Debug.Log("フィーバーモード開始");
		feverScene = NGUITools.AddChild(feverSceneLayer, Resources.Load<GameObject>("Prefabs/Scene/FeverScene"));
		feverScene.name = "FeverScene";
		StartCoroutine(WaitForFeverEnd());
	}

	IEnumerator WaitForFeverEnd () {
		yield return new WaitForSeconds(PersonalData.FEVER_DURATION);
		// 終了アニメーションが終わると CloseFeverMode が呼ばれる
		if (feverScene != null) {
			feverScene.GetComponent<FeverScene>().EndAllAnimation();
		}
	}

	public void CloseFeverMode () {
		Debug.Log("フィーバーモード終了");
		if (feverScene != null) {
			Destroy(feverScene);
		}
		if (policeWoman != null) {
			policeWoman.GetComponent<PoliceWomanAnimation>().OutStage();
		}
		SingletonMonoBehaviour<GameStateManager>.Instance.GameModeUpdate(GameStateManager.GameMode.Normal);
	}
}
