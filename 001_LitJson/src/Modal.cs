/*
 * Turns a modal enum value into a new UI state object that names the modal's prefab, parent layer
 * and load path. Each enum value maps to its own BaseUIState subclass.
 */
using UnityEngine;

/// <summary>
/// MODAL生成クラス
/// </summary>
public class Modal {
	public enum ModalType {
		Bonus , // ボーナスモーダル
		Continue , // 続行モーダル
		Share, // 共有モーダル
		GotoEvent, // 捜査ページへ移動
		EventCancel, // 捜査キャンセル
		EventPointCharge, // 捜査ポイント回復
		EvidenceUseable, // 証拠品使用可能
		EvidenceUnuseable, // 証拠品使用不可
		Evolution, // 進化
		Tutorial,	// チュートリアルモーダル
		Error,	// エラーモーダル
	}
	
	/// <summary>
	/// Each call makes a new state object, so Tutorial gives a new UITutorialModal whose prefab
	/// path is Prefabs/Modal/Tutorial.
	/// </summary>
	public static BaseUIState RequireModal(Modal.ModalType modalType) {
		switch(modalType)
		{
		case Modal.ModalType.Bonus: return new UIBonusModal ();
		case Modal.ModalType.Continue: return new UIContinueModal ();
		case Modal.ModalType.Share: return new UIShareModal ();
		case Modal.ModalType.GotoEvent: return new UIGotoEventModal ();
		case Modal.ModalType.EventCancel: return new UIEventCancelModal ();
		case Modal.ModalType.EventPointCharge: return new UIEventPointChargeModal ();
		case Modal.ModalType.EvidenceUseable: return new UIEvidenceUseableModal ();
		case Modal.ModalType.EvidenceUnuseable: return new UIEvidenceUnuseableModal ();
		case Modal.ModalType.Evolution: return new UIEvolutionModal ();
		case Modal.ModalType.Tutorial: return new UITutorialModal ();
		case Modal.ModalType.Error: return new UIErrorModal ();
		// Only an integer cast to ModalType outside the declared values reaches this branch and
		// returns null.
		default: return null;
		}
	}
}
