using UnityEngine;

/// <summary>
/// 一覧の行などの UI 部品の基盤
/// </summary>
public class BaseUIParts : MonoBehaviour {

	/// <summary>
	/// DP が足りないとき、必要な DP と今の DP を出して課金画面へ誘導するモーダルを開く
	/// </summary>
	protected void OpenPurchase (int cost) {
		SingletonMonoBehaviour<ModalManager>.Instance.OpenGotoPurchaseModel (cost, PersonalData.playData.dekaPoint);
	}
}
