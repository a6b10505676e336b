using UnityEngine;

/// <summary>
/// Scene changes: the screen fades to black, then the scene loads.
/// </summary>
public class LoadLevelManager : SingletonMonoBehaviour<LoadLevelManager> {

	public float fadeTime = 0.3f;

	public void LoadMainGameView () {
		LoadLevel("MainGameView");
	}

	public void LoadGrowthView () {
		LoadLevel("Growth");
	}

	void LoadLevel (string levelName) {
		Debug.Log("LoadLevel: " + levelName);
		SingletonMonoBehaviour<Fader>.Instance.Fade(false, Color.black, fadeTime, 0f, () => {
			Application.LoadLevel(levelName);
		});
	}
}
