/*
 * Runs the visuals for fever mode. Start switches the game mode, sets the animator's Fever flag
 * and starts the mirror-ball countdown. Update scrolls the background texture sideways.
 * EndAllAnimation clears the flag, waits until the animator reaches the Complete state, then asks
 * FeverSceneManager to close fever mode. Taps on the mirror ball are passed on to TryDead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FeverScene : MonoBehaviour 
{

	public Vector2 animRate = new Vector2 (1, 0);

	private Animator _feverAnimationController;

	[SerializeField] private UITexture backgroundEffect;

	private Animator feverAnimationController 
	{
		get {
			
			if (_feverAnimationController == null) _feverAnimationController = gameObject.GetComponent<Animator> ();
			return _feverAnimationController;
		}
	}


	Rect rect;

	void Awake()
	{
		// Rect is a struct, so a copy is changed and then written back each frame.
		rect = backgroundEffect.uvRect;
	}

	void Start ()
	{

		SingletonMonoBehaviour<GameStateManager>.Instance.GameModeUpdate(GameStateManager.GameMode.FeverMode);

        //フィーバー時アニメーション開始
        feverAnimationController.SetBool("Fever", true);

		BaseGameOverSuddenManager <DeadByTapMirrorBallManager>.Instance.CountStart();
	}

	void Update ()
	{
		
		//ゆっくり横にスライドさせる
		rect.x += animRate.x * Time.deltaTime ;        // 右へ動かす
		
		// With the default animRate of (1, 0), the UV offset moves one full texture width per
		// second.
		backgroundEffect.uvRect = rect;

	}

    //フィーバー時アニメーションに関する、終了アニメーション
	public void EndAllAnimation()
	{
		feverAnimationController.SetBool ("Fever", false);
		StartCoroutine (WaitForEndOfAnimation ());
	}

	IEnumerator WaitForEndOfAnimation()
	{
		// Checked once per frame. If the animator never reaches Complete, CloseFeverMode is never
		// called.
		while (!feverAnimationController.GetCurrentAnimatorStateInfo(0).IsName("Complete"))
		{
			yield return null;
		}

		SingletonMonoBehaviour<FeverSceneManager>.Instance.CloseFeverMode ();

		yield return null;

	}

	public void OnClickMirrorBall()
	{
		Debug.Log ("Tap MirrorBall");

		BaseGameOverSuddenManager <DeadByTapMirrorBallManager>.Instance.TryDead();


	}
}
