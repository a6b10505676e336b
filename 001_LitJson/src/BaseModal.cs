/*
 * Runs a popup dialog's life cycle: on Start it ensures a shared ScreenCover backdrop under the
 * same parent, fires the open callbacks, then scales the dialog up from 10% over 0.3 seconds.
 * Close scales it back down, and when that tween ends, iTween calls OnCompleteClosed, which fires
 * the close callbacks, hides the backdrop and destroys the dialog. The two callback lists are NGUI
 * EventDelegate lists, so they can be wired in the inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseModal : MonoBehaviour {
	public string parentLayerName;

	public List<EventDelegate> onCompleteClosed = new List<EventDelegate>();

	public List<EventDelegate> onStartedOpen = new List<EventDelegate>();

	/// <summary>
	/// The backdrop is set up before the open callbacks run, so a callback can already find
	/// ScreenCover under the parent.
	/// </summary>
	protected void Start () {
		CreateBackgroundTexture ();
		OnStartedOpen ();
		Open ();
	}

	protected void OnDestroy () {
		Debug.Log (string.Format ( "{0} is Destroy", gameObject.name ));
	}

	/// <summary>
	/// ダイアログの背景テクスチャを生成する
	/// </summary>
	private void CreateBackgroundTexture() {
		// One ScreenCover is shared by every modal under this parent: a cached one is reactivated,
		// and a new one is built from the prefab only when none exists.
		Transform backgroundTransform = transform.parent.Find ("ScreenCover");
		if ( backgroundTransform == null ) {
			GameObject screenCover = NGUITools.AddChild( transform.parent.gameObject, Resources.Load<GameObject>("Prefabs/BGTexture/ScreenCover") );
			screenCover.gameObject.name = "ScreenCover";
		} else {
			backgroundTransform.gameObject.SetActive ( true );
		}
	}

	/// <summary>
	/// 背景テクスチャのActiveをOffにする
	/// </summary>
	private void BackgroundTextureActiveOff() {
		Transform backgroundTransform = transform.parent.Find ("ScreenCover");
		if ( backgroundTransform != null ) {
			backgroundTransform.gameObject.SetActive ( false );
		}
	}

	/// <summary>
	/// モーダルを開く
	/// </summary>
	public void Open () {
		// ScaleFrom starts the object at 0.1 scale and grows it back to its current scale.
		iTween.ScaleFrom (gameObject, iTween.Hash ("x", 0.1f, "y", 0.1f,"time", 0.3f, "easeType", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// モーダルを閉じる
	/// </summary>
	public void Close () {
		// The oncomplete name is resolved as a message on this gameObject, so renaming
		// OnCompleteClosed would stop the close callbacks, the backdrop hiding and the destroy.
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.1f, "y", 0.1f,"time", 0.3f, "easeType", iTween.EaseType.linear, "oncomplete", "OnCompleteClosed", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Holds the list being executed only for the length of one callback pass, then is cleared.
	/// </summary>
	List<EventDelegate> m_Temp;

	/// <summary>
	/// モーダルを開くコールバック（アニメーションしてない）
	/// </summary>
	private void OnStartedOpen () {
		if (onStartedOpen != null)
		{
			// These will be added right back if 'oneShot' is false
			m_Temp = onStartedOpen;
			// The live list is swapped for an empty one before execution, so delegates added by a
			// running callback land in the new list.
			onStartedOpen = new List<EventDelegate>();
			
			EventDelegate.Execute(m_Temp);
			
			for (int i = 0; i < m_Temp.Count; ++i)
			{
				EventDelegate ed = m_Temp[i];
				if (ed != null && !ed.oneShot) EventDelegate.Add(onStartedOpen, ed, ed.oneShot);
			}
			m_Temp = null;
		}
	}

	/// <summary>
	/// モーダルを閉じるコールバック（アニメションが終了してから）
	/// </summary>
	private void OnCompleteClosed () {
		if(onCompleteClosed != null) {
			// These will be added right back if 'oneShot' is false
			m_Temp = onCompleteClosed;
			onCompleteClosed = new List<EventDelegate>();
			
			EventDelegate.Execute(m_Temp);
			
			for (int i = 0; i < m_Temp.Count; ++i)
			{
				EventDelegate ed = m_Temp[i];
				if (ed != null && !ed.oneShot) EventDelegate.Add(onCompleteClosed, ed, ed.oneShot);
			}
			m_Temp = null;
		}

		// Deactivation happens first, then the backdrop is hidden, and the object is destroyed
		// last.
		gameObject.SetActive(false);
		BackgroundTextureActiveOff ();
		Destroy (gameObject);
	}
}
