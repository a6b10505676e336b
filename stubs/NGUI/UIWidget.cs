// Replaces NGUI's widgets: UIWidget, UILabel, UISprite, UITexture and UI2DSprite (nothing is drawn; the values are kept).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
}

public class UILabel : UIWidget
{
	string mText = "";

	// Never null, as in NGUI.
	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
	// 0..1 of the sprite shown (a filled sprite, the exp gauge).
	public float fillAmount;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Rect uvRect;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}
