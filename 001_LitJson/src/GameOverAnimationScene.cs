using System.Collections.Generic;
using UnityEngine;

public class GameOverAnimationScene : MonoBehaviour {
	public GameObject tapAreaSet;
	
	public GameObject gameOverLogoSet;
	UI2DSprite gameOverLogo;
	public Vector3 startPosition = new Vector3(0f, 650, 0f);
	public Vector3 goalPosition = new Vector3(0f, 165f, 0f);
	public float tweenDuration = 1f;

	public GameObject textLabelSet;
	UILabel textLabel;
	TypewriterEffect typewriterEffect;

	private string displayString = string.Empty;
	
	/// <summary>
	/// Position of 死す in displayString; Update slows the typewriter when the text nears it.
	/// </summary>
	private int specificIndex;
	private int index;
	private int messageNowLength;
	private float interval;
	private float timer;
	private int tmp;
	private string _characterName;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	List<EventDelegate> m_Temp;

	void Awake () {
		gameOverLogo = gameOverLogoSet.GetComponent <UI2DSprite>();
		textLabel = textLabelSet.GetComponent<UILabel> ();
		typewriterEffect = textLabelSet.GetComponent<TypewriterEffect> ();
	}
	
	void Start () {
		
	}
	
	void Update () {
		if(index != textLabel.text.Length) {
			index = textLabel.text.Length;
			if(textLabel.text.Length >= specificIndex - 1) {
				typewriterEffect.charsPerSecond = 2;
			}
			if(typewriterEffect.isActive) { 
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_pi");
			} else {
				if(index == textLabel.text.Length) {
					SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_pi");
				}
			}
		}
	}

	public void Initialize (string characterName) {
		_characterName = characterName;
		SingletonMonoBehaviour<GameStateManager>.Instance.GameStateUpdate(GameStateManager.GameState.GameOver);
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("se_gameover");
		TapEventInitialize ();
		displayString = string.Format ("{0}刑事　死す", characterName);
		// Computed after displayString is built; before Initialize it stays 0, so the slowdown
		// threshold is -1.
		specificIndex = displayString.IndexOf ("死す");
		
		GameOverAnimation ();
	}

	private void TapEventInitialize () {
		UIEventTrigger tapTrigger = tapAreaSet.GetComponent<UIEventTrigger> ();
		EventDelegate.Add (tapTrigger.onClick, TapWindow);
	}

	/// <summary>
	/// Registered as one-shot, so it adds the continue-scene transition to onFinished only when the
	/// typewriter first finishes.
	/// </summary>
	void OnCompleteStory () {
		EventDelegate.Add (onFinished, SingletonMonoBehaviour<GameOverManager>.Instance.GameOverContinueScene, true);
	}

	public void GameOverAnimation () {
		TweenPosition tweenPos = gameOverLogoSet.GetComponent<TweenPosition> ();
		TweenAlpha tweenAlpha = gameOverLogoSet.GetComponent<TweenAlpha> ();
		TweenScale tweenScale = gameOverLogoSet.GetComponent<TweenScale> ();

		tweenPos.from = startPosition;
		tweenPos.to = goalPosition;
		tweenPos.duration = tweenDuration;
		tweenPos.PlayForward();

		tweenAlpha.from = 0f;
		tweenAlpha.to = 1f;
		tweenAlpha.duration = tweenDuration;
		tweenAlpha.PlayForward();

		// One-shot, so the message starts once per registration when the logo's fade-in ends.
		EventDelegate.Add (tweenAlpha.onFinished, ProcMessage, true);
	}

	/// <summary>
	/// The typewriter is enabled and reset after the text is set, so it types the new string from
	/// the first character.
	/// </summary>
	void ProcMessage () {
		typewriterEffect.enabled = true;
		textLabel.text = displayString;
		typewriterEffect.ResetToBeginning ();
		EventDelegate.Add(typewriterEffect.onFinished, OnCompleteStory, true);
	}

	/// <summary>
	/// Swaps in a fresh list before executing, so delegates added during execution land in the new
	/// list. It then re-adds only the non-oneShot entries, so the one-shot continue transition runs
	/// on a single tap. Until OnCompleteStory runs, this code puts nothing in the list, so earlier
	/// taps do nothing.
	/// </summary>
	public void TapWindow () {
		if(onFinished != null) {
			m_Temp = onFinished;
			onFinished = new List<EventDelegate>();
			EventDelegate.Execute (m_Temp);

			for(int i=0; i<m_Temp.Count; i++) {
				EventDelegate e = m_Temp[i];
				if(e != null && !e.oneShot) {
					EventDelegate.Add(onFinished, e, e.oneShot);
				}
			}
			m_Temp = null;
		}
	}
}
