/*
 * Builds a debug-only command menu: each entry in a fixed list becomes a button cloned from a
 * template and placed in a grid. A click finds the entry by the button's parent name and passes
 * its method name and value string to DebugCommand.execute. In non-debug builds, the scene stays
 * hidden and no buttons are created.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugSceneManager : BaseUIScene {

	public GameObject growUpBtn;

	public GameObject buttonTemplate;

	public GameObject scrollView;

	public GameObject grid;

    /// <summary>
    /// Each key must be unique, because it becomes the button's name and is the lookup key on
    /// click; method names can repeat with different values, as the two GainExp entries do.
    /// </summary>
    private List<DebugCommandMaster> debugCommands = new List<DebugCommandMaster>()
    {
                    new DebugCommandMaster("Initialize", "Initialize", "初期化(アプリが終了します)", "0"),
                    new DebugCommandMaster("AllPowerUp", "AllPowerUp", "強化アイテムを全て入手", "0"),
                    new DebugCommandMaster("AllAlbum", "AllAlbum", "図鑑を全て開放", "0"),
                    new DebugCommandMaster("GrowUp", "GrowUp", "進化直前まで成長する", "0"),
                    new DebugCommandMaster("Dp100000", "GainDp", "DP +10000", "10000"),
                    new DebugCommandMaster("RecoverEventpt", "RecoverEventPoint", "捜査ポイント +1", "1"),
                    new DebugCommandMaster("UseAllEventPoint", "UseAllEventPoint", "捜査ポイント 0にする", "0"),
                    new DebugCommandMaster("Exp1000", "GainExp", "検挙数 +1000", "1000"),
                    new DebugCommandMaster("Exp1000000", "GainExp", "検挙数 +1000000", "1000000"),
                    new DebugCommandMaster("StartFeverMode", "StartFeverMode", "ジュリアナ出現", "0"),
                    new DebugCommandMaster("TestNotification", "TestNotification", "ローカル通知テスト\n10秒後に配信", "10"),
                    new DebugCommandMaster("TestDialog", "TestDialog", "テスト用ダイアログ表示", "0"),
                    new DebugCommandMaster("ShowPaymentResumeReceipt", "ShowPaymentResumeReceipt", "未検証の決済レシート表示", "0"),
                    new DebugCommandMaster("DebugDead", "DebugDead", "マンボウ殉職", "DeadlyList_13"),
                    new DebugCommandMaster("CountUpApplicationStart1", "CountUpApplicationStart", "アプリ起動回数 +1", "1"),
                    new DebugCommandMaster("CountUpApplicationStart100", "CountUpApplicationStart", "アプリ起動回数 +710", "710"),
                    new DebugCommandMaster("SuccesiveLogin", "SuccesiveLogin", "連続ログイン10日目にする", "10"),
                    new DebugCommandMaster("ShowSaveData", "ShowSaveData", "セーブデータ表示", "0"),
                    new DebugCommandMaster("DebugGoogleAnarytics", "DebugGoogleAnarytics", "GoogleAnarytics課金イベントデバッグ", "0"),
                    new DebugCommandMaster("ResourcesUnloadUnusedAssets", "ResourcesUnloadUnusedAssets", "Resources.UnloadUnusedAssets", "0"),
                    new DebugCommandMaster("DataSave", "DataSave", "手動データセーブ", "0"),
    };

	protected override void Awake () {
		base.Awake ();
		// The scene is always hidden first and shown again only in a debug build.
		Hide ();
		if (Debug.isDebugBuild) {
			Show ();
			SetList ();
			scrollViewToTop = scrollView.GetComponent<UIScrollView> ();
		}
	}

	private void SetList () {
		foreach (DebugCommandMaster d in debugCommands) {
			var item = CreateListItem (d);
			item.transform.parent = grid.transform;
			item.transform.localScale = Vector3.one;
			// The flag is set on each pass, and the grid lays out its children when it next
			// processes it.
			grid.GetComponent<UIGrid> ().repositionNow = true;
		}
	}

	public void ScrollToTop () {
		StartCoroutine (_ScrollToTop ());
	}

	/// <summary>
	/// The reset waits one frame after the call, so it acts on the state left by that frame.
	/// </summary>
	public System.Collections.IEnumerator _ScrollToTop () {
		yield return null;
		scrollViewToTop.ResetPosition ();
	}

	private GameObject CreateListItem (DebugCommandMaster d) {
		var item = Instantiate (buttonTemplate) as GameObject;
		// The key stored as the object name is what OnClickItem reads back.
		item.name = d.key;
		item.transform.FindChild ("Background/Label").GetComponent<UILabel> ().text = d.label;
		item.SetActive (true);
		return item;
	}

	public void OnClickGrowUpBtn () {
	}

	public void OnClickItem () {
		// The clicked button must be a direct child of the item root for the parent name to equal
		// the command key.
		string key = UIButton.current.transform.parent.name;
		// The key is expected to match one entry; with no match, Find returns null.
		var command = debugCommands.Find (x => x.key == key);
		DebugCommand.execute (command.method, command.value);
	}


    /// <summary>
    /// One row of the debug menu: its lookup key, the method name to run, the button caption, and
    /// the argument passed as a string.
    /// </summary>
    private class DebugCommandMaster
    {
        public string key;
        public string method;
        public string label;
        public string value;

        public DebugCommandMaster(string _key, string _method, string _label, string _value)
        {
            key = _key;
            method = _method;
            label = _label;
            value = _value;
        }
    }
}
