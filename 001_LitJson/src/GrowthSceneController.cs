/*
 * Plays the growth or evolution dialogue. dramaStory holds entries, each with a speaker tag and
 * lines of text. ProcStory slides characters for the current entry and starts a coroutine that
 * waits for the slides before ProcMessage types the next line. TapWindow either finishes the
 * typing or moves on. ProcMessage moves to the next entry through ProcStory when an entry's lines
 * run out, and after the last entry OnCompleteStory reloads the main view for evolution or flashes
 * to the result scene. storyTextNo and storyLineNo are the shared cursor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GrowthSceneController : MonoBehaviour {

	[SerializeField]
	private GrowthCharacterAnimation subCharacter;
	[SerializeField]
	private GrowthCharacterAnimation mainCharacter;

	[SerializeField]
	private UI2DSprite mainCharacterSprite;
	[SerializeField]
	private UI2DSprite subCharacterSprite;

	[SerializeField]
	private UILabel textMessage;

	[SerializeField]
	private TypewriterEffect typewriterEffect;

	public GameObject growUpResultScene;

	public GameObject textBoxObj;
	public GameObject arrowObj;

	int storyTextNo;
	int storyLineNo;
	int textLength;

	bool isCompleteStory;

	/// <summary>
	/// False while either character is sliding; taps, the arrow and the coroutine all check it.
	/// </summary>
	private bool isableSkip {
		get {
			bool isAbleToExec = true;

			// キャラクターのアニメーション中はスキップ不可
			if(mainCharacter.isAnimating) {
				isAbleToExec = false;
			}
			if(subCharacter.isAnimating) {
				isAbleToExec = false;
			}

			return isAbleToExec;
		}
	}

	/// <summary>
	/// Read fresh on each access, so it follows growthState if that changes during the story.
	/// </summary>
	private DramaStory dramaStory {
		get {
			if(SingletonMonoBehaviour<GameStateManager>.Instance.growthState == GameStateManager.GrowthCondition.Evolution) {
				return PersonalData.evolutionStory;
			} else {
				return PersonalData.growUpStory;
			}
		}
	}

	void Awake () {



	}

	void Start () {
		SceneInitialize ();

        // The boss jingle plays only for a normal growth after the growth tutorial has been
        // cleared; ProcStory then stretches the sub character's slide to the jingle's length.
        if (PersonalData.IsClearedTutorial(TutorialMaster.GROWTH)) {
		  if(SingletonMonoBehaviour<GameStateManager>.Instance.growthState == GameStateManager.GrowthCondition.Normal) {
			// ボスの登場ジングルを再生
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_boss_jingle");
		  }
        }

		SingletonMonoBehaviour<GameStateManager>.Instance.GameStateUpdate(GameStateManager.GameState.Story);
		ProcStory ();
	}

	/// <summary>
	/// Each change in the text length plays se_pi. The next-arrow shows only when typing has
	/// stopped and no character is sliding.
	/// </summary>
	void Update () {
		if(textLength != textMessage.text.Length) {
			textLength = textMessage.text.Length;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_pi");
		}
		arrowObj.SetActive(!typewriterEffect.isActive && isableSkip);
	}

	private void SceneInitialize () {
		textMessage.text = string.Empty;
		storyTextNo = 0;
		storyLineNo = 0;
		SwitchSpriteImage();
	}

	private void SwitchSpriteImage () {
		mainCharacterSprite.sprite2D = Resources.Load(string.Format("Character/Full/{0}", PersonalData.characterData.fullImage)) as Sprite;
		if(SingletonMonoBehaviour<GameStateManager>.Instance.growthState == GameStateManager.GrowthCondition.Evolution) {
			subCharacterSprite.sprite2D = Resources.Load("Character/Full/PoliceWoman") as Sprite;
		} else {
			subCharacterSprite.sprite2D = Resources.Load("Character/Full/Boss") as Sprite;
		}
	}

	/// <summary>
	/// Ends the story once storyTextNo passes the last entry. Setting isCompleteStory stops later
	/// taps from advancing.
	/// </summary>
	private void ProcStory () {
		if(storyTextNo >= dramaStory.storyText.Count) {
			isCompleteStory = true;
			OnCompleteStory();
			return;
		}

		mainCharacter.SetTweenDuration(0.5f);
		subCharacter.SetTweenDuration(0.5f);

		// ボスのジングル再生中は、その長さに合わせてスライドさせる
		if(SingletonMonoBehaviour<AudioManager>.Instance.IsPlayingSE("se_boss_jingle")) {
			float length = SingletonMonoBehaviour<AudioManager>.Instance.GetSEPlayingLength("se_boss_jingle");
			subCharacter.SetTweenDuration(length);
		}

		// Any tag other than these two slides no one, so the coroutine can show text at once.
		switch(dramaStory.storyText[storyTextNo].tag) {
		case "SubCharacter":
			subCharacter.SlideIn();
			mainCharacter.SlideOut();
			break;
		case "MainCharacter":
			mainCharacter.SlideIn();
			subCharacter.SlideOut();
			break;
		default:
			break;
		}

		StartCoroutine(WaitForCharacterSlideAnimation());
	}

	/// <summary>
	/// Checks every frame until both slides finish, then opens the text box and types the first
	/// line of the entry.
	/// </summary>
	private IEnumerator WaitForCharacterSlideAnimation () {
		while(!isableSkip) {
			yield return null;
		}

		textBoxObj.SetActive(true);
		ProcMessage();

		yield return null;
	}

	/// <summary>
	/// For an entry with two lines, calls with storyLineNo 0 and 1 show those lines, and the third
	/// call moves to the next entry. An entry with no lines skips straight to the next one.
	/// </summary>
	public void ProcMessage () {
		if(dramaStory.storyText[storyTextNo].story.Count > storyLineNo) {
			var storyLine = dramaStory.storyText[storyTextNo].story[storyLineNo];
			// 改行文字が含まれていたら、実際の改行文字に置き換える
			storyLine = storyLine.Replace("\\n", System.Environment.NewLine);

			typewriterEffect.enabled = true;
			textMessage.text = storyLine;
			typewriterEffect.ResetToBeginning();

			storyLineNo++;
		} else {
			storyTextNo++;
			storyLineNo = 0;
			ProcStory ();
		}
	}

	/// <summary>
	/// Taps are ignored while sliding or after the story ends. A tap while typing shows the full
	/// line; otherwise it shows the next line.
	/// </summary>
	public void TapWindow () {
		// ストーリー中のタップ挙動について
		if(!isableSkip) {
			return;
		}

		if(isCompleteStory) {
			return;
		}

		if(!typewriterEffect.isActive) {
			ProcMessage();
		} else {
			typewriterEffect.Finish ();
		}
	}

	public void OnCompleteStory () {
		if(SingletonMonoBehaviour<GameStateManager>.Instance.growthState == GameStateManager.GrowthCondition.Evolution) {
			SingletonMonoBehaviour<GameStateManager>.Instance.SwitchExecuteEvolution(true);
			// view再読み込み
			SingletonMonoBehaviour<LoadLevelManager>.Instance.LoadMainGameView();
		} else {
		    // The level-up flag is set only after the growth tutorial has been cleared, but the
		    // transition runs either way.
		    if(PersonalData.IsClearedTutorial(TutorialMaster.GROWTH)) {
			  SingletonMonoBehaviour<GameStateManager>.Instance.SwitchIsCompleteLevelUpProcess(true);
			  Debug.LogError("result: " + SingletonMonoBehaviour<GameStateManager>.Instance.isCompleteLevelUpProcess);
		    }
            StartCoroutine(WaitForTransition());
		}
	}
	
	// 一定時間間隔での再生が必要なので、IEnumerator使ってちょっとスマートじゃない感じで・・
	private IEnumerator WaitForTransition () {
		SingletonMonoBehaviour<Fader>.Instance.Fade(false, Color.white, 0.1f, 0f, () => {
			SingletonMonoBehaviour<Fader>.Instance.Fade(true, Color.white, 0.2f, 0f, () => {});
		});
		yield return new WaitForSeconds (0.6f);
		SingletonMonoBehaviour<Fader>.Instance.Fade(false, Color.white, 0.1f, 0f, () => {
			growUpResultScene.SetActive(true);
			SingletonMonoBehaviour<Fader>.Instance.Fade(true, Color.white, 0.2f, 0f, () => {});
		});
		yield return null;
	}
}
