/*
 * Shows the player's current DP as yellow text on the currentDP label, rewriting it every
 * twentieth frame after the base scene update.
 */
using UnityEngine;

public class BasePowerUpSceneController : BaseUIScene {
	
	public GameObject currentDP;

	private const int DP_CHECK_PER_FRAME = 20;
	
	public void DrawCurrentDP(){
		if (currentDP != null) {
			currentDP.GetComponent<UILabel> ().text = StringUtils.GetColorStringWithYellow(PersonalData.playData.dekaPoint.ToString());
		}
	}
	
	protected override void Update () {
		base.Update();
		if (Time.frameCount % DP_CHECK_PER_FRAME == 0) {
			DrawCurrentDP ();
		}
	}
	
}
