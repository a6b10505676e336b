using UnityEngine;

/// <summary>
/// Scene changes: the screen fades to black, then the scene loads.
/// </summary>
public class LoadLevelManager : SingletonMonoBehaviour<LoadLevelManager> {

	public const string MAIN_GAME_VIEW = "MainGameView";
	public const string GROWTH = "Growth";

	public float fadeTime = 0.3f;

	// 二重読み込み防止
	private bool isLoading;

	public void LoadMainGameView () {
		LoadLevel(MAIN_GAME_VIEW);
	}

	public void LoadGrowthView () {
		LoadLevel(GROWTH);
	}

	void LoadLevel (string levelName) {
		if (isLoading) { return; }
		isLoading = true;
		Debug.Log("LoadLevel: " + levelName);
		SingletonMonoBehaviour<Fader>.Instance.Fade(false, Color.black, fadeTime, 0f, () => {
			Application.LoadLevel(levelName);
		});
	}
}
