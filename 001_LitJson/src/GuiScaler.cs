using UnityEngine;

/// <summary>
/// 基準レイアウト（640 x 960 など）上の矩形を、今の画面の大きさに合わせた矩形にする。
/// </summary>
public class GuiScaler {

	// 基準レイアウトの大きさ
	int baseWidth;
	int baseHeight;
	// true なら縦横比を保って画面に収め、余白は左右か上下に均等に空ける
	bool keepAspect;

	public GuiScaler (int width, int height, bool keepAspect) {
		baseWidth = width;
		baseHeight = height;
		this.keepAspect = keepAspect;
	}

	/// <summary>
	/// Layout coordinates (origin top left) to screen pixels. Without keepAspect each axis
	/// scales on its own: on a 1280 x 1920 screen, (0, 860, 640, 100) gives (0, 1720, 1280, 200).
	/// </summary>
	public Rect GetRect (float x, float y, float width, float height) {
		float scaleX = Screen.width / (float)baseWidth;
		float scaleY = Screen.height / (float)baseHeight;
		float offsetX = 0f;
		float offsetY = 0f;

		if (keepAspect) {
			float scale = Mathf.Min (scaleX, scaleY);
			offsetX = (Screen.width - baseWidth * scale) / 2f;
			offsetY = (Screen.height - baseHeight * scale) / 2f;
			scaleX = scale;
			scaleY = scale;
		}

		return new Rect (offsetX + x * scaleX, offsetY + y * scaleY, width * scaleX, height * scaleY);
	}
}
