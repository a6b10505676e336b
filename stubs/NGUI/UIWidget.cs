// Replaces NGUI's widgets: UIWidget, UILabel, UISprite, UITexture and UI2DSprite (nothing is drawn; the values are kept).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
	// Set by TweenAlpha.
	public float alpha = 1f;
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
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}
