// Replaces NGUI's TypewriterEffect: reveals its UILabel's text charsPerSecond characters a second.
using System.Collections.Generic;
using UnityEngine;

// On enable or ResetToBeginning it takes the label's text as the full text, then the label's text grows
// to it on real time; at the end onFinished runs and isActive turns false.
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	UILabel mLabel;
	string mFullText;
	int mCurrentOffset;
	float mNextChar;
	bool mReset = true;
	bool mActive;

	public bool isActive { get { return mActive; } }

	void OnEnable()
	{
		mReset = true;
		mActive = true;
	}

	// Starts again from the label's current text.
	public void ResetToBeginning()
	{
		Finish();
		mReset = true;
		mActive = true;
		mNextChar = 0f;
		Update();
	}

	// Shows all the text at once and runs onFinished.
	public void Finish()
	{
		if (!mActive) return;
		mActive = false;
		if (!mReset) mLabel.text = mFullText;
		EventDelegate.Execute(onFinished);
	}

	void Update()
	{
		if (!mActive) return;
		if (mReset)
		{
			mCurrentOffset = 0;
			mReset = false;
			mLabel = GetComponent<UILabel>();
			mFullText = mLabel.text;
		}

		float now = Time.realtimeSinceStartup;
		while (mCurrentOffset < mFullText.Length && mNextChar <= now)
		{
			mCurrentOffset++;
			mNextChar = (mNextChar == 0f ? now : mNextChar) + 1f / charsPerSecond;
		}
		mLabel.text = mFullText.Substring(0, mCurrentOffset);

		if (mCurrentOffset >= mFullText.Length)
		{
			mActive = false;
			EventDelegate.Execute(onFinished);
		}
	}
}
