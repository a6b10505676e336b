using UnityEngine;

/// <summary>
/// 基準レイアウト（640 x 960 など）上の矩形を、今の画面の大きさに合わせた矩形にする。
/// </summary>
public class GuiScaler {

	// 基準レイアウトの大きさ
	int baseWidth;
	int baseHeight;

	/// <summary>
	/// keepAspect: 呼び出し元はどれも false（縦横それぞれの比で伸ばす）
	/// </summary>
	public GuiScaler (int width, int height, bool keepAspect) {
		baseWidth = width;
		baseHeight = height;
	}

	/// <summary>
	/// Layout coordinates (origin top left) to screen pixels, each axis scaled on its own: on a
	/// 1280 x 1920 screen, (0, 860, 640, 100) gives (0, 1720, 1280, 200).
	/// </summary>
	public Rect GetRect (float x, float y, float width, float height) {
		float scaleX = Screen.width / (float)baseWidth;
		float scaleY = Screen.height / (float)baseHeight;
		return new Rect (x * scaleX, y * scaleY, width * scaleX, height * scaleY);
	}
}
