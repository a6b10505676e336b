using UnityEngine;
using System.Collections;
using RenreVik;

/// <summary>
/// 端末がネットワークにつながるかを調べる（課金の前など）
/// </summary>
public class InternetChecker : BaseSingleton<InternetChecker> {

	// 最後に調べた結果
	public bool lastCheck { get; private set; }

	/// <summary>
	/// Run with StartCoroutine and read lastCheck after it: carrier data or Wi-Fi, as the engine
	/// reports it, counts as reachable.
	/// </summary>
	public IEnumerator CheckInternetReech () {
		lastCheck = (Application.internetReachability != NetworkReachability.NotReachable);
		yield break;
	}
}
