/*
 * Plays a sequence of captions. Each label in labels starts disabled and is enabled in list order,
 * with its TypewriterEffect restarted. Update plays a sound whenever the label's text length
 * changes. Once the text reaches its full length, Update waits 0.5 seconds before showing the next
 * label. When no disabled label is left, it waits one more second and moves to the next scene. A
 * tap jumps there at once, and skip stops all further work.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ReplayScene : MonoBehaviour {

    public List<UILabel> labels;

    private bool skip = false;

    // テキストが表示しきっているか
    private bool isCaption = true;
    private bool onCompleteCaption = false;

    private float timer = 0;

    private UILabel replayLabel;
    private int index;
    private int textLength;
    private int currentLength;

    void Awake() {
    }

    void Start() {
        ProcStory ();
    }

    void Update() {
        if (skip) return;

        if (onCompleteCaption) {
            timer += Time.deltaTime;
            if (timer >= 1) {
                NextSceneTransition ();
            }
        }

        if (replayLabel == null) return;

        currentLength = replayLabel.text.Length;
        if (index != currentLength) {
            index = currentLength;
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_pi");
        }

        // テキストがすべて表示しっているか否か
        if (index == textLength) {
            isCaption = true;
        }

        // テキストが表示しきっていた場合、少し待って次へ
        if (isCaption) {
            timer += Time.deltaTime;

            if (timer >= 0.5f) {
                timer = 0;
                ProcStory ();
            }
        }
    }

    private void ProcStory() {
        // テキスト表示が完了しているかどうか
        isCaption = false;

        // 表示すべきラベルを切り替え
        replayLabel = SwitchLabel ();

        if (replayLabel != null) {
            // 表示すべきラベルを表示にする
            replayLabel.enabled = true;

            // テキストのレングスを取得
            textLength = replayLabel.text.Length;

            // TypeWriterエフェクトの取得とリセット
            var tween = replayLabel.GetComponent <TypewriterEffect>();
            tween.ResetToBeginning ();
        } else {
            onCompleteCaption = true;
        }
    }

    // 非表示になっているラベルを表示する
    private UILabel SwitchLabel() {
        // enableがfalseのやつを表示する
        return labels.FirstOrDefault(x => !x.enabled);
    }

    private void NextSceneTransition () {
        skip = true;
        SingletonMonoBehaviour<TitleSceneController>.Instance.ScrollViewTransition ();
    }

    // クリック時
    public void TapWindow() {
        if (skip) return;
        NextSceneTransition ();
    }
}
