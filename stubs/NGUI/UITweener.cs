// Replaces NGUI's tweens: UITweener with TweenPosition, TweenAlpha and TweenScale (linear, played once).
using System.Collections.Generic;
using UnityEngine;

// Plays while enabled: each Update moves its factor towards the end over duration; at the end it samples
// the end value, disables itself and runs onFinished (oneShot entries once).
public abstract class UITweener : MonoBehaviour
{
	// The tween whose onFinished is running.
	public static UITweener current;

	public float duration = 1f;
	// NGUI's default: tweens run on real time, so they go on while Time.timeScale is 0.
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	float mDirection = 1f;

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		mFactor += (duration > 0f ? delta / duration : 1f) * mDirection;
		bool ended = duration <= 0f || (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f);
		if (!ended)
		{
			Sample(mFactor);
			return;
		}
		mFactor = Mathf.Clamp01(mFactor);
		Sample(mFactor);
		enabled = false;
		if (current == this) return;
		UITweener before = current;
		current = this;
		// Swapped out first so callbacks that add to onFinished (a new play) keep them for the next end.
		List<EventDelegate> list = onFinished;
		onFinished = new List<EventDelegate>();
		EventDelegate.Execute(list);
		foreach (EventDelegate ed in list)
			if (ed != null && !ed.oneShot) EventDelegate.Add(onFinished, ed, ed.oneShot);
		current = before;
	}

	public void Play() { Play(true); }

	// Plays from where the factor stands (a finished tween ends again at once); ResetToBeginning rewinds.
	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
		Sample(mFactor);
	}

	public void PlayForward() { Play(true); }

	// Rewinds to the start of the direction played and shows that value; does not start playing.
	public void ResetToBeginning()
	{
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample(mFactor);
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f) { transform.localPosition = from * (1f - f) + to * f; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float f) { transform.localScale = from * (1f - f) + to * f; }
}

// Fades the UIWidget on its object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	public float value = 1f;

	protected override void Sample(float f)
	{
		value = Mathf.Lerp(from, to, f);
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = value;
	}
}
