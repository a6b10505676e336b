using UnityEngine;

/// <summary>
/// Draws the main view's exp gauge and arrest count; ExpGaugeController feeds both while it animates.
/// </summary>
public class MainGameSceneGUI : SingletonMonoBehaviour<MainGameSceneGUI> {

	[SerializeField]
	private UISprite expGauge;
	[SerializeField]
	private UILabel arrestCountLabel;

	/// <summary> 0.0～1.0 </summary>
	public void ExpGuageUpdate (float value) {
		expGauge.fillAmount = value;
	}

	public void ArrestCountLabelUpdate (long arrestValue) {
		arrestCountLabel.text = string.Format("{0}件", arrestValue);
	}
}
