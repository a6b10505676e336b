/*
 * Slides a story character between two local x positions with iTween while fading its TweenAlpha.
 * isAnimating stays true from the start of a slide until iTween's oncomplete calls
 * SwitchAnimating(false). tweenDuration must be set through SetTweenDuration before sliding,
 * otherwise it is 0.
 */
using UnityEngine;

public class GrowthCharacterAnimation : MonoBehaviour {

	public enum Tag {
		SubCharacter,
		MainCharacter,
	}
	public Tag tag;

	public float tweenDuration { get; private set; }

	public bool isAnimating {
		get { return _isAnimating; }
		private set { _isAnimating = value; }
	}

	[SerializeField]
	private float startPosition;
	[SerializeField]
	private float goalPosition;
	[SerializeField]
	private TweenAlpha tweenAlpha;

	/// <summary>
	/// Starts false, so a first scene whose tag slides no one shows its text at once; SlideIn and
	/// SlideOut set it true until the move finishes.
	/// </summary>
	private bool _isAnimating = false;

	void Awake () {
	
	}
	
	void Start () {
	
	}

	void Update () {
	
	}

	public void SetTweenDuration (float duration) {
		tweenDuration = duration;
	}

	/// <summary>
	/// The fade runs in parallel with the move for the same duration; ResetToBeginning restarts the
	/// alpha tween even if it ran before.
	/// </summary>
	public void SlideIn () {
		SwitchAnimating(true);
		iTween.MoveTo(gameObject, iTween.Hash(
			"x", goalPosition,
			"time", this.tweenDuration,
			"easetype", iTween.EaseType.linear,
			"isLocal", true,
			"oncomplete", "SwitchAnimating",
			"oncompleteparams", false
			));
		tweenAlpha.from = 0f;
		tweenAlpha.to = 1f;
		tweenAlpha.duration = this.tweenDuration;
		tweenAlpha.ResetToBeginning();
		tweenAlpha.Play ();
	}

	/// <summary>
	/// Mirrors SlideIn: it moves back to startPosition and fades from 1 to 0.
	/// </summary>
	public void SlideOut () {
		SwitchAnimating(true);
		iTween.MoveTo(gameObject, iTween.Hash(
			"x", startPosition,
			"time", this.tweenDuration,
			"easetype", iTween.EaseType.linear,
			"isLocal", true,
			"oncomplete", "SwitchAnimating",
			"oncompleteparams", false
			));

		tweenAlpha.from = 1f;
		tweenAlpha.to = 0f;
		tweenAlpha.duration = this.tweenDuration;
		tweenAlpha.ResetToBeginning();
		tweenAlpha.Play ();
	}

	/// <summary>
	/// iTween calls this by name through "oncomplete" with false, so renaming it would leave
	/// isAnimating stuck at true.
	/// </summary>
	private void SwitchAnimating (bool animating) {
		isAnimating = animating;
	}
}
