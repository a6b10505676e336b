/*
 * Captures part of the screen as a PNG in the temporary cache, hands it to the share modal and
 * opens that modal. TakeScreenShot ignores calls while a capture is running. Otherwise it deletes
 * any old file and waits until it is gone. It then waits for the end of the frame, crops a region
 * chosen by screenshot type and writes the image. Once the file exists, the modal opens, the guard
 * is released and the camera death check is tried.
 */
using UnityEngine;
using System.Collections;

public class ScreenShot : SingletonMonoBehaviour<ScreenShot> {

    private const string screenShotFileName = "junshoku_screenshot";
    private ScreenShotState.ScreenShotType m_ScreenShotType;
    private byte[] imageBytes;

    private bool isCapture = false;

    public ScreenShotState.ScreenShotType screenShotType {
        get { return m_ScreenShotType; }
        private set { m_ScreenShotType = value; }
    }

    public string filePath {
        get { return string.Format ("{0}/{1}.png", Application.temporaryCachePath, screenShotFileName); }
    }

    public void TakeScreenShot(ScreenShotState.ScreenShotType type) {
        // 2度スクリーンショットが取れないように
        if (isCapture) return;

        // SE
        isCapture = true;        
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("se_camera");

        screenShotType = type;
        // isCapture stays true until WaitForFinishedWraiting ends, so every capture must run
        // through to that point.
        StartCoroutine (CaptureDataInitialize ());
    }

    private IEnumerator CaptureDataInitialize() {
        // すでに存在していた場合は削除する
        if (System.IO.File.Exists (filePath)) {
            Debug.Log ("ファイルが見つかりました");
            System.IO.File.Delete (filePath);
        }

        // すでに存在していたファイルが削除されるまで待つ
        while(System.IO.File.Exists(filePath))
        {
            yield return null;
        }

        // キャプチャ開始
        yield return StartCoroutine (CaptureScreenShot ());
    }

    private IEnumerator CaptureScreenShot() {
        // 全レンダリング処理が終わるまで待機
        yield return new WaitForEndOfFrame ();

        // スクリーンショット生成
        var scaler = new GuiScaler (640, 960, false);
        Rect screenShotRect = new Rect ();

        // 全画面
        switch (screenShotType) {
        case ScreenShotState.ScreenShotType.MainGameView:
            screenShotRect = scaler.GetRect (0, 100, 640, 860);
            break;

        // アルバムのニックネームボード
        case ScreenShotState.ScreenShotType.AlbumNickName:
            screenShotRect = scaler.GetRect (0, 214, 640, 660);
            break;

        // アルバムの死亡シーン
        case ScreenShotState.ScreenShotType.AlbumDeadlyScene:
            screenShotRect = scaler.GetRect (0, 210, 640, 664);
            break;

        // ゲームオーバー
        case ScreenShotState.ScreenShotType.GameOver:
            screenShotRect = scaler.GetRect (0, 295, 640, 665);
            break;
        }

        // The texture takes its size from the scaled rect, and the pixels of that region are
        // copied into it starting at its corner.
        var screenShotTexture = new Texture2D ((int)screenShotRect.width, (int)screenShotRect.height, TextureFormat.RGB24, false);
        screenShotTexture.ReadPixels (new Rect (screenShotRect.x, screenShotRect.y, screenShotRect.width, screenShotRect.height), 0, 0, false);
        screenShotTexture.Apply ();

        // スクリーンショットをデータとして格納
        imageBytes = screenShotTexture.EncodeToPNG ();
        System.IO.File.WriteAllBytes (filePath, imageBytes);

        // シェアモーダルにスクリーンショットを設定
        var modalTransform = GameObject.Find ("ShareModalLayer").transform.Find ("ShareModal");
        // The modal receives the texture and its rect directly, while the PNG file is what the
        // later wait checks for.
        modalTransform.GetComponent<ShareModal> ().SetScreenShot (screenShotTexture, screenShotRect);

        yield return StartCoroutine (WaitForFinishedWraiting ());
    }

    private IEnumerator WaitForFinishedWraiting() {
        // スクリーンショットファイルが作られるまで待ってから
        while(!System.IO.File.Exists(filePath))
        {
            yield return null;
        }

        // 開く
        SingletonMonoBehaviour<ModalManager>.Instance.OpenModal ("ShareModal");
        isCapture = false;
        BaseGameOverSuddenManager<DeadByCameraManager>.Instance.TryDead ();
    }
}
