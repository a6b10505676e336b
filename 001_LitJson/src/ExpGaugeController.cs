/*
 * Animates the exp gauge and the arrest count from start values to target values over duration,
 * lerping by a factor that rises from 0 to 1. SetLevelMaster starts the animation, or restarts it
 * from the values currently shown if it is already running, so the display does not jump back. The
 * component disables itself when the factor reaches 1.
 */
using UnityEngine;

public class ExpGaugeController : MonoBehaviour {



	long m_AmountExp;
	long m_AmountArrestValue;

	/// <summary>
	/// Recomputed on each read, so a change to rateExp during the animation moves the target.
	/// </summary>
	public float goal {
		get {
			m_Goal = PersonalData.rateExp * m_AmountExp;
			return m_Goal;
		}
	}
	
	float m_Goal;
	float m_TmpExp;
	long m_TmpArrest;

	/// <summary> 処理に入ったか。 </summary>
	bool	m_Started	= false;

	/// <summary> 0.0～1.0 </summary>
	float	m_Factor;
	
	/// <summary> t値動かす処理の計算単位での増減量。equal duration != 0f </summary>
	float	m_AmountPerDelta	= 1000f;
	/// <summary>
	/// The factor advances by 1/duration per second. For duration 0.3 that is about 3.33 per
	/// second, so it reaches 1 after 0.3 s. A non-positive duration uses 1000. The sign comes from
	/// the stored value, which starts positive.
	/// </summary>
	public float amountPerDelta
	{ get {
			// Mathf.Sign	- 値がゼロの場合は 1 を返し、値が負の場合は -1 を返します。
			m_AmountPerDelta	=Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(m_AmountPerDelta);
			return m_AmountPerDelta;
		}
	}

	float	timer = 0f;
	float expValue;
	long arrestValue;


	public float tmpDuration
	{
		get{
			return m_TmpDuration;
		}
		private set{
			m_TmpDuration = value;
		}
	}
	float m_TmpDuration;
	
	
	float duration = 0.3f;
	
	
	
	public static float minDuration		= 0.2f;
	public static float maxDuration		= 3f;


	
	void Update ()
	{
		
		float delta = Time.deltaTime;


		timer += delta;



		
		
		
		if (!m_Started){
			m_Started = true;
		}
		
		m_Factor += amountPerDelta * delta;

		// Mathf.Lerp clamps t to the range 0 to 1, so on the frame the factor overshoots, the
		// target value is shown exactly.
		arrestValue = (long)Mathf.Lerp (m_TmpArrest, m_AmountArrestValue, m_Factor);
		expValue = Mathf.Lerp (m_TmpExp, goal, m_Factor);
		SingletonMonoBehaviour<MainGameSceneGUI>.Instance.ExpGuageUpdate(expValue);
		SingletonMonoBehaviour<MainGameSceneGUI>.Instance.ArrestCountLabelUpdate (arrestValue);
		Debug.LogWarning("m_tempexp:" + m_TmpExp);
		Debug.LogWarning("expvalue:" + expValue);
		
		// Ends on the frame the factor leaves the 0 to 1 range. It is clamped and the component
		// disabled, which also clears m_Started through OnDisable.
		if(duration == 0f || m_Factor > 1f || m_Factor < 0f)
		{
			// 余計な値を除去します。
			m_Factor = Mathf.Clamp01(m_Factor);
			if(duration == 0f || (m_Factor == 1f && amountPerDelta > 0) || (m_Factor == 0f && amountPerDelta < 0f))
			{
				timer = 0f;
				GetComponent<ExpGaugeController>().enabled = false;
				Debug.Log ("終了");
			}
		}
	}
	
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
		// The next SetLevelMaster will then start from the caller's values instead of the last
		// shown ones.
		m_Started = false;
	}
	
	/// <summary>
	/// While running, the values on screen become the new start and tmpExp and tmpArrest are
	/// ignored. Otherwise tmpExp is scaled by rateExp, just as goal is, so both ends use the same
	/// units.
	/// </summary>
	public void SetLevelMaster(float duration, long tmpExp, long tmpArrest, long amountExp, long amountArrestValue)
	{
		if (m_Started) {
			m_TmpExp = expValue;
			m_TmpArrest = arrestValue;
		} else {
			m_TmpExp = tmpExp * PersonalData.rateExp;
			m_TmpArrest = tmpArrest;
		}

		m_AmountExp = amountExp;
		m_AmountArrestValue = amountArrestValue;
		m_Factor = 0;
		this.duration = duration;
		tmpDuration = duration;
		enabled = true;
	}
}
