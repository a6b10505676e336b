/*
 * Controls the credit screen inside the config menu. Initialize caches the UIScrollView from
 * scrollView into the inherited scrollViewToTop member, and tapping the window plays a sound
 * effect.
 */
using UnityEngine;

/// <summary>
///  【BaseUIScene】-【コンフィグシーンマネージャ】-【コンフィグシーン】
/// 著作権表示画面のコントローラ                  -【著作権表示シーン】
///                                             -【ライセンス表示シーン】
/// </summary>
public class CreditSceneController : BaseUIScene {
	public ConfigSceneManager menuScene;
	public GameObject scrollView;

	public override void Initialize() {
		// scrollView must have a UIScrollView component. Otherwise a null is stored.
		scrollViewToTop = scrollView.GetComponent<UIScrollView>();
	}
	
	public void OnClickWindow() {
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_pistol");
	}
}
