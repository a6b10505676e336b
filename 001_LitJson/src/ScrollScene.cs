/*
 * Tweens a stack of three images, moving its y position from 0 to a computed distance, and then
 * moves to the title view. The distance is the total height of the images minus the visible screen
 * height above the banner ad area. A tap and the end of the tween both call Skip, and Skip starts
 * the title transition only once.
 */
using UnityEngine;

/// <summary>
/// 縦に三枚繋げた画像を
/// 上から下に移動させるスクロールシーン
/// </summary>
public class ScrollScene : MonoBehaviour
{
    // これを上から下に移動させる
    public GameObject scrollImageSet;

    // スクロールさせる画像
    public UITexture scrollImage_01;
    public UITexture scrollImage_02;
    public UITexture scrollImage_03;

    // 移動量
    private float amountOfMovement;

    // 広告の部分を考慮した移動量
    private float adsArea = 100; // 下部に広告を表示する領域の高さを見積もる
    private float screenSize = 960;

    /// <summary>スクロールさせる時間
    public float duration = 50;

    private bool isClickEnable {
        get;
        set;
    }

    // スキップボタンを押下済みか
    private bool isScrollSkip {
        get;
        set;
    }

    void Awake()
    {
        //画像のサイズから縦のスクロール量を割り出す
        amountOfMovement = scrollImage_01.height + scrollImage_02.height + scrollImage_03.height;
        // For example, three images 960 tall give 2880 - (960 - 100) = 2020 units of travel.
        amountOfMovement -= (screenSize - adsArea);
        Debug.Log("スクロールシーンの移動量は:" + amountOfMovement);
    }

    void Start()
    {
        isScrollSkip = false;
        isClickEnable = true;

        SingletonMonoBehaviour<GameStateManager>.Instance.GameStateUpdate (GameStateManager.GameState.ScrollAnimationScene);
        SingletonMonoBehaviour<AdsManager>.Instance.BannerOn ();

        // スクロールアニメーション開始
        ScrollAnimationStart();
    }

    void Update()
    {
    }

    public void OnClickWindow() {
        if (!isClickEnable) return;
        isClickEnable = false;
        Skip ();
    }

    /// <summary>
    /// スクロールのアニメーションを再生する
    /// </summary>
    void ScrollAnimationStart()
    {
		var tween = scrollImageSet.GetComponent<TweenPosition>();
		tween.from = new Vector3 (0, 0, 0);
		tween.to = new Vector3 (0, amountOfMovement, 0);
		tween.duration = duration;
        // Registered as one-shot, so the callback is removed after the tween first finishes.
        EventDelegate.Add(tween.onFinished, Skip, true); 
        tween.PlayForward();
    }

    private void Skip() {
        // Both a tap and the end of the tween arrive here; this flag makes the title transition
        // run only once.
        if (isScrollSkip) return;

        isScrollSkip = true;
        SingletonMonoBehaviour<TitleSceneController>.Instance.TitleViewTransition();
    }
}
