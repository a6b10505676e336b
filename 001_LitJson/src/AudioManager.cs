using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays sound effects by name from Resources "Sound/SE/NAME" and remembers until when each one
/// plays, so scripts can wait for a jingle to end.
/// </summary>
public class AudioManager : SingletonMonoBehaviour<AudioManager> {

	private AudioSource seSource;

	private Dictionary<string, float> endTimes = new Dictionary<string, float>();

	protected override void Awake () {
		base.Awake ();
		seSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlaySE (string seName) {
		AudioClip clip = Resources.Load<AudioClip>(string.Format("Sound/SE/{0}", seName));
		seSource.PlayOneShot(clip);
		endTimes[seName] = Time.time + clip.length;
	}

	public bool IsPlayingSE (string seName) {
		return GetSEPlayingLength(seName) > 0f;
	}

	/// <summary>
	/// Seconds the effect still plays; 0 once it has ended or was never played.
	/// </summary>
	public float GetSEPlayingLength (string seName) {
		float endTime;
		if (!endTimes.TryGetValue(seName, out endTime)) {
			return 0f;
		}
		return Mathf.Max(0f, endTime - Time.time);
	}
}
