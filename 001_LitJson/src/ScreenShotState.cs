/*
 * Builds the text shared along with a screenshot: each screenshot type gets its own headline,
 * followed by a common footer with the store links and a hashtag.
 */
using UnityEngine;

public static class ScreenShotState {

    private static string TEMPLATE {
        // Rebuilt on each read by formatting the two store link constants into the footer.
        get { return string.Format("「さらば！殉職刑事」はこちらからDL！\niOS=>{0}\nAnd=>{1}\n#殉職刑事", SHORT_STORE_URL_IOS, SHORT_STORE_URL_ANDROID); }
    }

    // アプリのストアページに飛ばすように短縮化URLを入れておく
    private const string SHORT_STORE_URL_IOS = "http://store-link.example/ios";
    private const string SHORT_STORE_URL_ANDROID = "http://store-link.example/android";

    public enum ScreenShotType {
        // メインゲーム画面
        MainGameView,

        // アルバム画面
        AlbumNickName,      // アルバム - ニックネーム
        AlbumDeadlyScene,   // アルバム - 死に様

        GameOver,           // ゲームオーバー画面 - 死に様
    }

    // SNSに投稿するテキストを生成
    public static string CreateText(ScreenShotType type) {
        // Starts empty, so a type with no case below returns an empty string.
        var resultString = string.Empty;

        switch (type) {
            case ScreenShotType.MainGameView:
                resultString = string.Format ("熱いBGMに乗せて贈る、\n昭和刑事ドラマ風ゲーム！\n{0}", TEMPLATE);
                break;

            // The album death scene and the game over screen share one message.
            case ScreenShotType.AlbumDeadlyScene:
            case ScreenShotType.GameOver:
                resultString = string.Format ("なんじゃあこりゃぁ～～！\n\n殉職につぐ殉職！\n{0}", TEMPLATE);
                break;

            case ScreenShotType.AlbumNickName:
                resultString = string.Format ("お前のあだ名は今日から・・・！\n\n{0}", TEMPLATE);
                break;
        }

        return resultString;
    }
}
