/*
 * Draws a full-screen colored overlay and fades its alpha in or out over a duration, after an
 * optional delay. Each Fade call resets the timer and queues a one-shot callback. When the fade
 * ends, Update disables the component and runs the callbacks, and a callback that calls Fade again
 * chains the next fade. Screen touch is turned off while the component is enabled and back on when
 * it is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fader : SingletonDontDestroyOnLoadMonoBehaviour<Fader> 
{

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	/// <summary>
	/// Set to this only while the finished callbacks run; the null check stops that block from
	/// running again during that time.
	/// </summary>
	Fader current;

	bool	m_Started	= false;
	/// <summary> startTime~endTimeでの作業が始まっている時刻。 </summary>
	float	m_StartTime;
	/// <summary> startTime~endTimeで作業を行う時間。 </summary>
	float	m_Duration;
	/// <summary> 0.0～1.0 t値 </summary>
	float	m_Factor	= 0f;
	float	fadeAlpha = 0f;

	bool fadein = false;

	float	m_AmountPerDelta	= 1000f;
	/// <summary>
	/// Recomputed only when duration changes. For example, 0.3 gives about 3.33 per second.
	/// </summary>
	public float amountPerDelta
	{
		get
		{
			if (m_Duration != duration)
			{ 
				m_Duration = duration;
				m_AmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(m_AmountPerDelta);
			}
			return m_AmountPerDelta;
		}
	}

	private Color m_CurrentScreenOverlayColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
	private Texture2D m_FadeTexture;                        
	private float delay;
	private float duration;

	private List<EventDelegate> m_Temp;
	
	protected override void Awake ()
	{
		base.Awake ();
		// RGB24 has no alpha channel, so the overlay's transparency comes entirely from GUI.color
		// in OnGUI.
		m_FadeTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
	}

	void OnEnable()
	{
		Debug.Log ("Fade中はタッチ不可");
		SingletonMonoBehaviour<TouchScreenController>.Instance.TouchScreenDisable("TouchControlOnFade");
	}

	void OnDisable ()
	{
		Debug.Log ("Fade中のタッチオフ解除");
		SingletonMonoBehaviour<TouchScreenController>.Instance.TouchScreenEnable("TouchControlOnFade");
	}

	void Start ()
	{
		Debug.Log ("FadeManagerがスタート");
	}

	void Update()
	{
		float delta = Time.deltaTime;
		float realTime = Time.time;

		// アクティブになってからdelay秒停止しておく
		// 読み込みがままならない時があるため、Updateで行う
		if(!m_Started)
		{
			m_Started = true;
			// The delay counts from the first Update after the call, not from the Fade call
			// itself.
			m_StartTime = realTime + delay;
		}
		if(realTime < m_StartTime)
		{
			return;
		}
		
		m_Factor += amountPerDelta * delta;

		if (fadein) {
			// A fade-in clears the overlay (alpha 1 to 0); a fade-out covers the screen (alpha 0
			// to 1).
			fadeAlpha = Mathf.Lerp (1f, 0f, m_Factor);
		} else {
			fadeAlpha = Mathf.Lerp (0f, 1f, m_Factor );
		}

		// Completion is checked on the frame the factor passes 1. Callbacks then run after enabled
		// is set to false. A callback that calls Fade sets enabled back to true and resets the
		// factor, which is how fades are chained.
		if(duration == 0f || m_Factor > 1f || m_Factor < 0f)
		{
			// 余計な値を除去します。
			m_Factor = Mathf.Clamp01(m_Factor);
			if(duration == 0f || (m_Factor == 1f && amountPerDelta > 0) || (m_Factor == 0f && amountPerDelta < 0f))
			{
				enabled = false;
			}
			if (current == null)
			{
				current = this;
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
				current = null;
			}
		}
	}

	public void OnGUI()
	{
		GUI.color = new Color(m_CurrentScreenOverlayColor.r, m_CurrentScreenOverlayColor.g, m_CurrentScreenOverlayColor.b, fadeAlpha);
		// The texture is stretched over the whole screen, tinted with the chosen color and the
		// current alpha.
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), m_FadeTexture);
	}

	/// <summary> フェード用のスクリーンの色を変更します </summary>
	private void SetScreenOverlayColor(Color newScreenOverlayColor)
	{
		m_CurrentScreenOverlayColor = newScreenOverlayColor;
		m_FadeTexture.SetPixel(0, 0, m_CurrentScreenOverlayColor);
		m_FadeTexture.Apply();
	}

	public void Fade(bool fadein, Color newScreenOverlayColor, float duration, float delay, EventDelegate act)
	{
		// Unlike the Callback overload, this one leaves fadeAlpha unchanged, so the overlay keeps
		// its previous alpha until the delay ends.
		this.fadein = fadein;
		SetScreenOverlayColor(newScreenOverlayColor);
		this.duration = duration;
		this.delay = delay;
		m_Started = false;
		m_Factor = 0f;
		if(act != null)
		{
			AddOnFinished(act);
		}
		enabled = true;
	}	


	public void Fade(bool fadein, Color newScreenOverlayColor, float duration, float delay, EventDelegate.Callback act)
	{
		this.fadein = fadein;

		// Sets the starting alpha right away, so the overlay shows the start of the fade during
		// any delay.
		if (fadein) {
			fadeAlpha = 1;
		} else {
			fadeAlpha = 0;
		}


		SetScreenOverlayColor(newScreenOverlayColor);
		this.duration = duration;
		this.delay = delay;
		m_Started = false;
		m_Factor = 0f;
		if(act != null)
		{
			AddOnFinished (act);
		}
		enabled = true;
	}

	/// <summary>
	/// Set replaces the whole list with one delegate. Add appends a one-shot delegate that is
	/// dropped after it runs.
	/// </summary>
	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
	public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }
	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del, true); }
	public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del, true); }
	public void RemoveOnFinished (EventDelegate del)
	{
		if (onFinished != null) onFinished.Remove(del);
		// Also removing from m_Temp stops a delegate removed while callbacks are running from
		// being re-added afterward.
		if (m_Temp != null) m_Temp.Remove(del);
	}
}
