/*
 * Singleton that drives the game's ads through a scene AdfurikunUtility component: a banner placed
 * by a scaled rect, a wall ad, and interstitials shown at random. Before a wall or interstitial is
 * shown, touch input is disabled under the key "TouchControlOnAds". The private close and
 * not-displayed handlers enable it again under the same key, so each disable needs one of them to
 * run. Those handlers are not called inside this class; the show calls pass this gameObject to the
 * utility.
 */
using UnityEngine;

public class AdsManager : SingletonDontDestroyOnLoadMonoBehaviour<AdsManager>
{
    private AdfurikunUtility m_AdfuriUtil;
    private string ADFURIKUN_APPID = "YOUR_ADFURIKUN_APP_ID";
    Rect rect;

    GuiScaler m_Scaler;

    void Start()
    {
    }

    /// <summary>
    /// Built on first access with a 640x960 reference size and reused afterwards.
    /// </summary>
    public GuiScaler scaler
    {
        get
        {
            if( this.m_Scaler == null )
            {
                this.m_Scaler = new GuiScaler( 640, 960, false );
            }
            return m_Scaler;
        }
    }

    public Rect adsSizeRect
    {
        get
        {
            // Recomputed on every access: a 640x100 strip at y 860 in the 640x960 layout, which
            // reaches the bottom edge of that layout.
            rect = scaler.GetRect(0,860,640,100);
            return rect;
        }
    }

    public AdfurikunUtility adfuriUtil
    {
        get
        {
            if(this.m_AdfuriUtil == null)
            {
                // Found once and cached. If no AdfurikunUtility exists in the scene, the find
                // returns null and the GetComponent call throws.
                this.m_AdfuriUtil = GameObject.FindObjectOfType<AdfurikunUtility>().GetComponent<AdfurikunUtility>();
            }
            return m_AdfuriUtil;
        }
    }

    public bool isListingAdsPendingMode
    {
        get{return false;}
    }

    #region Banner
    public void BannerOn()
    {
        Debug.Log("画面幅:" + Screen.width);
        Debug.Log("画面高さ:" + Screen.height);
        Debug.Log("広告サイズの幅:" + adsSizeRect.width);
        Debug.Log("広告サイズの大きさ:" + adsSizeRect.height);
        Debug.Log("広告サイズの幅 / 2:" + (adsSizeRect.width / 2));
        Debug.Log("広告サイズの大きさ / 2:" + (adsSizeRect.height / 2));
        Debug.Log("Rect-X:" + adsSizeRect.x);
        Debug.Log("Rect-X / 2: " + (adsSizeRect.x / 2));
        Debug.Log("Rect-Y:" + adsSizeRect.y);
        Debug.Log("Rect-Y / 2: " + (adsSizeRect.y / 2));

        // The same call as BannerOff with the same rect; only the last flag differs (true here).
        adfuriUtil.addCustomSizeAd(ADFURIKUN_APPID,
                                    adsSizeRect.x,
                                    adsSizeRect.y,
                                    adsSizeRect.width,
                                    adsSizeRect.height,
                                    AdfurikunBannerAd.AndroidTransition.NONE,
                                    true);
    }

    public void BannerOff()
    {
        adfuriUtil.addCustomSizeAd(ADFURIKUN_APPID,
                                    adsSizeRect.x,
                                    adsSizeRect.y,
                                    adsSizeRect.width,
                                    adsSizeRect.height,
                                    AdfurikunBannerAd.AndroidTransition.NONE,
                                    false);
    }
    #endregion

    #region Wall -Listing
    //壁紙
    public void ShowListingAds()
    {
        // Listing ads are served by the wall ad.
        ShowAdfriWallAds();
    }
    #endregion

    #region Interstitial
    //インタースティシャル(全面広告)
    public void ShowAdfriIntersAds()
    {
        TouchScreenController.Instance.TouchScreenDisable("TouchControlOnAds");
        adfuriUtil.showIntersAd(gameObject, 0);
        Debug.Log("ShowAdfriIntersAd");
    }

    //インタースティシャルランダム表示
    public void ShowAdfriIntersAdsRandomizer(int? rate = null)
    {
        // アクティブじゃ無い場合は全面表示は不可
        if(GameStateManager.Instance.gameState != GameStateManager.GameState.MainGame)return;
        // Shows with odds of one in rate, or one in three when rate is null. For null, the value
        // is 0..2 and the limit is 2, so only 2 shows. For rate 5, the value is 0..4 and the limit
        // is 4. A rate of 1 always shows.
        int randomValue, limit;

        randomValue =   rate != null
                        ? UnityEngine.Random.Range(0, (int)rate) : UnityEngine.Random.Range(0, 3);
        limit = rate != null ? (int)rate - 1 : 2;

        if(randomValue >= limit)
        {
            ShowAdfriIntersAds();
        }
    }

    /// <summary>
    /// Each of these handlers uses the same key as the disable call, so touch input comes back
    /// whichever way the ad ends.
    /// </summary>
    private void AdfurikunIntersAdClose(int index)
    {
        TouchScreenController.Instance.TouchScreenEnable("TouchControlOnAds");
        Debug.Log("AdfurikunIntersAdClose");
    }

    private void AdfurikunIntersAdCustomClose(int index)
    {
        TouchScreenController.Instance.TouchScreenEnable("TouchControlOnAds");
        Debug.Log("AdfurikunIntersAdCustomClose");
    }

    //インタースティシャルクローズ
    private void AdfurikunIntersAdNotDisplayed(int index)
    {
        TouchScreenController.Instance.TouchScreenEnable("TouchControlOnAds");
        Debug.Log("AdfurikunIntersAdNotDisplayed");
    }


    #endregion

    #region Wall
    //壁紙
    public void ShowAdfriWallAds()
    {
        TouchScreenController.Instance.TouchScreenDisable("TouchControlOnAds");
        adfuriUtil.showWallAd(gameObject);
        Debug.Log("ウォール表示中");
    }

    private void AdfurikunWallAdClose()
    {
        TouchScreenController.Instance.TouchScreenEnable("TouchControlOnAds");
        Debug.Log("ウォールクローズ");
    }

    private void AdfurikunWallAdNotDisplayed()
    {
        TouchScreenController.Instance.TouchScreenEnable("TouchControlOnAds");
        Debug.Log("ウォールクローズ");
    }
    #endregion
}
