// Replaces NGUI's tweens: UITweener with TweenPosition, TweenAlpha and TweenScale (linear, played forward once).
using System.Collections.Generic;
using UnityEngine;

// Plays while enabled: each Update moves its factor towards the end over duration, on real time like NGUI's
// default (so it goes on while Time.timeScale is 0); at the end it samples the end value, disables itself
// and runs onFinished (oneShot entries once).
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;

	void Update()
	{
		mFactor += Time.unscaledDeltaTime / duration;
		if (mFactor < 1f)
		{
			Sample(mFactor);
			return;
		}
		mFactor = 1f;
		Sample(1f);
		enabled = false;
		// Swapped out first so callbacks that add to onFinished (a new play) keep them for the next end.
		List<EventDelegate> list = onFinished;
		onFinished = new List<EventDelegate>();
		EventDelegate.Execute(list);
		foreach (EventDelegate ed in list) EventDelegate.Add(onFinished, ed, false);
	}

	// Plays from where the factor stands (a finished tween ends again at once); ResetToBeginning rewinds.
	public void PlayForward()
	{
		enabled = true;
		Sample(mFactor);
	}

	public void Play() { PlayForward(); }

	// Rewinds to the start and shows that value; does not start playing.
	public void ResetToBeginning()
	{
		mFactor = 0f;
		Sample(0f);
	}

	// Only TweenPosition shows its value: no script reads an alpha or a scale.
	protected virtual void Sample(float factor) { }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f) { transform.localPosition = from * (1f - f) + to * f; }
}

public class TweenScale : UITweener { }

public class TweenAlpha : UITweener
{
	public float from;
	public float to;
}
