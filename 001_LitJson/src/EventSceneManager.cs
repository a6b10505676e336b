/*
 * Runs one event from start to finish: the select screen, the story, the flash that reveals the
 * result, then either game over or the success screen, and finally the return to the main game.
 * Each screen change fades to black, builds or destroys scene prefabs while the screen is covered,
 * then fades back in. The chosen event is fetched once into a cache and cleared only when a new
 * select scene starts, so every stage reads the same event. The story scene calls EventResult when
 * it ends; the outcome is queued on onFinished and runs partway through the white flash.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class EventSceneManager : SingletonMonoBehaviour<EventSceneManager>
{
	/// <summary>
	/// One-shot callbacks queued by EventResult and run by OnCompleteEffect during the second white
	/// flash: either the game-over call or StartSuccessScene.
	/// </summary>
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	public GameObject selectSceneParent;
	public GameObject storySceneParent;
	public GameObject successSceneParent;

	GameObject selectScene;
	GameObject mainScene;
	GameObject successScene;

	private bool m_IsAbleEvidence = false;

	/// <summary>
	/// Fetched lazily and then kept until ResetToSetScene nulls it. The select, story and reward
	/// stages therefore all use one event, even though the source property may hand out a different
	/// event on each read.
	/// </summary>
	public EventList randomEventData
	{
		get
		{
			if (m_RandomEventData == null) {
				m_RandomEventData = PersonalData.Instance.randomEventFromMyList;
			}
			return m_RandomEventData;
		}
	}

	/// <summary>
	/// Evaluated again on every read; the backing field only stores the last answer.
	/// </summary>
	public bool isAbleEvidence 
	{
		get 
		{	
			m_IsAbleEvidence = PersonalData.IsOwnEvidence (randomEventData.evidence);
			return m_IsAbleEvidence;
		}
	}


	private bool isSetEvidence = false;
	/// <summary>
	/// Read again each time it is used, so the game-over lambda queued in EventResult sees the
	/// isSetEvidence value at the moment it runs.
	/// </summary>
	private string deadlyNameKey
	{
		get
		{	
			return isSetEvidence ? randomEventData.rareDeadlyListKey : randomEventData.deadlyListKey;
		}
	}

	private bool m_IsScreenTouchEnabled = false;

	// selectScene注入用
	private EventList m_RandomEventData;
	// 結果表示用
	System.Action resultCallBack;

	private List<EventDelegate> m_Temp;

	void Start ()
	{
	}

	public void GoToEventSelectScene()
	{
		SingletonMonoBehaviour<ModalManager>.Instance.WaitForModalClosed(new EventDelegate(
			StartEventSelectScene));
	}

	public void GoToEventStoryScene()
	{
		SingletonMonoBehaviour<ModalManager>.Instance.WaitForModalClosed(new EventDelegate(
			StartEventStoryScene));
	}

	public void SetToEvidence()
	{
		// Stays true for the rest of this event; only ResetToSetScene, at the next select scene,
		// clears it.
		isSetEvidence = true;
	}

	void ResetToSetScene()
	{
		resultCallBack = null;
		isSetEvidence = false;
		m_IsScreenTouchEnabled = false;
		m_RandomEventData = null;
	}

	void StartEventSelectScene()
	{
		// The point is spent and the cache is cleared before the fade starts. The randomEventData
		// read inside the callback then fetches a fresh event, and any evidence flag left from the
		// last event is cleared.
		PersonalData.UseEventPoint();
		ResetToSetScene();
		SingletonMonoBehaviour<Fader>.Instance.Fade(false, Color.black, 0.3f, 0f, () => {
			selectScene = NGUITools.AddChild (selectSceneParent, Resources.Load<GameObject>("Prefabs/Scene/EventScene/EventSelectScene"));
			selectScene.GetComponent<SelectScene>().SelectSceneInitialize(randomEventData);
			SingletonMonoBehaviour<Fader>.Instance.Fade(true, Color.black, 0.3f, 0f, () => {
			});
		});
	}

	void StartEventStoryScene()
	{
		SingletonMonoBehaviour<Fader>.Instance.Fade(false, Color.black, 0.3f, 0f, () => {
			// Built while the screen is fully black. StoryStart runs only after the fade-in
			// finishes, so the first page starts typing once it can be seen.
			mainScene = NGUITools.AddChild (storySceneParent, Resources.Load<GameObject>("Prefabs/Scene/EventScene/EventStoryScene"));
			mainScene.GetComponent<EventStoryScene>().EventStorySceneSetUp(randomEventData);
			SingletonMonoBehaviour<Fader>.Instance.Fade(true, Color.black, 0.3f, 0f, () => {
				mainScene.GetComponent<EventStoryScene>().StoryStart();
			});
		});
	}

	void StartSuccessScene(){
		// No fade here, because this runs from OnCompleteEffect while the white flash covers the
		// screen.
		successScene = NGUITools.AddChild (successSceneParent, Resources.Load<GameObject>("Prefabs/Scene/EventScene/EventSuccessScene"));
	}


	void CloseSelectScene(){
		// SetActive(false) hides the scene at once, because Unity's Destroy only takes effect at
		// the end of the frame.
		if (selectScene != null) {
			selectScene.SetActive (false);
			Destroy (selectScene);
		}
	}

	void CloseMainScene(){
		if (mainScene != null) {
			mainScene.SetActive (false);
			Destroy (mainScene);
		}
	}

	void CloseSuccessScene(){
		if (successScene != null) {
			successScene.SetActive (false);
			Destroy (successScene);
		}
	}


	public void ReturnToMainGameScene()
	{
		// Leaves the event with no reward, after any open modal has closed.
		SingletonMonoBehaviour<ModalManager>.Instance.WaitForModalClosed(new EventDelegate(
			delegate {
			CloseScene(false);
		}));
	}


	public void CloseScene(bool isEventSuccess)
	{
		// Each close method checks for null, so this works whichever of the three scenes exist.
		// The cached event is still set here, so the reward uses the same event. For example, exp
		// 100 with deadBonus 1.5 passes 150 to PerseExpToLong.
		SingletonMonoBehaviour<Fader>.Instance.Fade(false, Color.black, 0.3f, 0f, () => {
			CloseSelectScene();
			CloseMainScene();
			CloseSuccessScene();
			SingletonMonoBehaviour<Fader>.Instance.Fade(true, Color.black, 0.3f, 0f, () => {
				if (isEventSuccess) {
					long expAmount = Utils.PerseExpToLong(randomEventData.exp * PersonalData.playData.deadBonus);
					SingletonMonoBehaviour<GameManager>.Instance.GetEventSuccessReward(expAmount, randomEventData.gainDp);
				}
				SingletonMonoBehaviour<MainGameViewManager>.Instance.ComeBackMainGameView();

			});
		});
	}

	public void EventResult()
	{
		// Nothing is shown yet. The first callback queues the game-over call and the second queues
		// the success scene, both as one-shot. The flash below runs either way and triggers
		// whichever one was queued.
		SingletonMonoBehaviour<GameOverManager>.Instance.TryGameOver(deadlyNameKey, () => {
			EventDelegate.Add(onFinished, ()  =>
			{
				SingletonMonoBehaviour<GameOverManager>.Instance.GameOver(deadlyNameKey);
			},true);

		}, () => {
			EventDelegate.Add(onFinished, StartSuccessScene,true);
		});
		StartCoroutine(FlashEffect());
	}


	void OnCompleteEffect()
	{
		if (onFinished != null)
		{
			// Swaps in a new list before executing, so callbacks that add delegates put them in
			// the new list instead of the one being run. Non-one-shot delegates are then re-added
			// so they fire next time too.
			m_Temp = onFinished;
			onFinished = new List<EventDelegate>();
			EventDelegate.Execute(m_Temp);
			
			for (int i = 0, imax = m_Temp.Count; i < imax; ++i)
			{
				EventDelegate ed = m_Temp[i];
				
				if (ed != null && !ed.oneShot)
				{
					EventDelegate.Add(onFinished, ed, ed.oneShot);
				}
			}
			m_Temp = null;
		}
	}

	IEnumerator FlashEffect(){
		// Two white flashes. The first takes about 0.3 s in total. The second starts 0.5 s after
		// the coroutine begins and runs the queued result while the screen is at full white.
		SingletonMonoBehaviour<Fader>.Instance.Fade(false, Color.white, 0.1f, 0f, () => {
			SingletonMonoBehaviour<Fader>.Instance.Fade(true, Color.white, 0.2f, 0f, () => {
				
			});
		});
		
		yield return new WaitForSeconds( 0.5f );
		SingletonMonoBehaviour<Fader>.Instance.Fade(false, Color.white, 0.1f, 0f, () => {
			OnCompleteEffect();
			SingletonMonoBehaviour<Fader>.Instance.Fade(true, Color.white, 0.2f, 0f, () => {
			});
		});
		yield break;
	}
}
