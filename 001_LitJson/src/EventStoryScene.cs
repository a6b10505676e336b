/*
 * Plays an event's story page by page with a typewriter effect. A tap either finishes the page
 * that is still typing or moves to the next page. After the last page, onFinished runs; Start
 * seeds it with EventSceneManager.EventResult. Update plays a tick sound as characters appear and
 * shows the arrow once the page is fully visible.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventStoryScene : MonoBehaviour 
{
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	[SerializeField] private UILabel mainSceneEventNameLabel;
	[SerializeField] private UILabel mainSceneFileNumberLabel;
	[SerializeField] private UI2DSprite mainImage;
	[SerializeField] private UILabel messageWindowLabel;
	[SerializeField] private TypewriterEffect typeWriterEffect;

	public GameObject arrowObj;

	/// <summary>
	/// Index of the next page to show. It is incremented after each page is set.
	/// </summary>
	private int activeNo;

	private int totalLength;
	private int textLength;

	EventList m_RandomEventData; 

	private bool storySceneComplete = false;

	private List<EventDelegate> m_Temp;

	/// <summary>
	/// True when the number of characters shown matches the full page length. It is also true
	/// before the first page, when both lengths are 0.
	/// </summary>
	private bool isableSkip 
	{
		get {
			bool isSkip = true;
			if (totalLength != textLength) {
				isSkip = false;
			}
			return isSkip;
		}
	}


	void Awake () 
	{
	}

	void Start ()
	{
		storySceneComplete = false;
		activeNo = 0;
		// Registered as one-shot, so EventResult fires once, on the first completion.
		EventDelegate.Add (onFinished, SingletonMonoBehaviour<EventSceneManager>.Instance.EventResult,true);
	}

	void Update ()
	{

		// The typewriter reveals the label's text gradually. Each frame in which the visible
		// length changes plays one sound.
		if (textLength != messageWindowLabel.text.Length) {
			textLength = messageWindowLabel.text.Length;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_pi");
		}
		arrowObj.SetActive (isableSkip);
	}

	// シーン開始時にコールされる
	public void StoryStart()
	{
		ProcStory();
	}

	/// <summary>
	/// Must be called before StoryStart, because ProcStory reads m_RandomEventData. D2 pads the
	/// file number, so 7 shows as "07".
	/// </summary>
	public void EventStorySceneSetUp(EventList randomEventData){
		m_RandomEventData = randomEventData;

		//File Number
		mainSceneFileNumberLabel.text = string.Format ("事件ファイル{0:D2}", randomEventData.eventFileNumber);

		// EventName
		mainSceneEventNameLabel.text = randomEventData.eventSummary;
		
		// MainImage
		mainImage.sprite2D = Resources.Load<Sprite>(string.Format("EventScene/Main/{0}", randomEventData.spriteName));

	}
	

	/// <summary> ストーリーを進めます </summary>
	void ProcStory()
	{
		typeWriterEffect.enabled = true;
		// With 3 pages, the fourth call finds activeNo == 3 and completes the scene instead of
		// showing a page.
		if (activeNo < m_RandomEventData.story.Count)
		{
			// テキストのセット
			messageWindowLabel.text = m_RandomEventData.story[activeNo];
			totalLength = m_RandomEventData.story[activeNo].Length;
			typeWriterEffect.ResetToBeginning();
			activeNo++;
		}
		else
		{
			StorySceneOnComplete();
		}
	}

	/// <summary> テキストウィンドウをタップした時に実行されます </summary>
	public void TapStoryWindow()
	{
		if(!typeWriterEffect.isActive)
		{
			ProcStory();
		}
		else
		{
			typeWriterEffect.Finish();
		}
	}
	
	public void StorySceneOnComplete()
	{

		if (onFinished != null)
		{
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
	

}
