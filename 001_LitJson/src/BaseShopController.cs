/*
 * Shows the player's current points in a yellow label, redrawing it every 20 frames instead of
 * every frame.
 */
using UnityEngine;

public class BaseShopController : UIBase {
	
	const int DP_CHECK_PER_FRAME = 20; 
	
	[SerializeField]
	protected UILabel DPCountLabel;
	
	void DrawCurrentDP()
	{
		if(DPCountLabel != null)
		{
			DPCountLabel.text = StringUtils.GetColorStringWithYellow(PersonalData.playData.dekaPoint.ToString());
		}
	}
	
	protected override void Start () {
		base.Start();
	}
	
	protected override void Update ()
	{
		base.Update ();
		
		// The label updates on frames 20, 40, 60 and so on, so a change can take up to 19 frames
		// to appear.
		if(Time.frameCount % DP_CHECK_PER_FRAME == 0)
			DrawCurrentDP();
	}
}
