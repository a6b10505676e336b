/*
 * Shows the grown character's full image and nickname after a level-up. A tap loads the main game
 * view only after the Animator's layer 0 reaches OnCompleteAnimation and se_chara_jingle has
 * stopped. The onceTap flag then blocks further loads.
 */
using UnityEngine;

public class GrowthResultSceneController : MonoBehaviour {

	[SerializeField]
	private UILabel characterNameLabel;
	[SerializeField]
	private UILabel templateLabel;
	[SerializeField]
	private UI2DSprite characterSprite;
	[SerializeField]
	private Animator levelUpResultSceneAnimation;

	private bool onceTap = false;

	public bool isFinishedAnimation {
		get {
			// True only while layer 0's current state is named OnCompleteAnimation.
			return levelUpResultSceneAnimation.GetCurrentAnimatorStateInfo(0).IsName("OnCompleteAnimation");
		}
	}

	void Awake () {
		SceneInitialize ();
	}

	void Start () {
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("se_chara_jingle");
	}
	
	void Update () {

	}

	/// <summary>
	/// Runs in Awake, so the image and name are set before the first frame and before Start plays
	/// the jingle.
	/// </summary>
	private void SceneInitialize () {
		characterSprite.sprite2D = Resources.Load(string.Format("Character/Full/{0}", PersonalData.characterData.fullImage)) as Sprite;
		characterNameLabel.text = string.Format("{0}", PersonalData.characterData.nickName);
	}

	public void TapWindow () {
		if(!isFinishedAnimation) { return; }									// アニメーション中はタップ不可
		if(SingletonMonoBehaviour<AudioManager>.Instance.IsPlayingSE ("se_chara_jingle")) { return; }	// ジングルが終わるまではタップ不可
		if(onceTap) { return; }													// 2度タップ防止
		onceTap = true;
		SingletonMonoBehaviour<LoadLevelManager>.Instance.LoadMainGameView ();
	}
}
