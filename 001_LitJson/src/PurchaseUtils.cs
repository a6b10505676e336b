/*
 * Turns a payment server's status code string into PaymentResponseStatus and classifies it. The
 * parsed value is what IsSuccess and IsErrorDeletableReceipt take, to decide whether a purchase
 * succeeded and whether a failed receipt may be discarded.
 */
using UnityEngine;

public enum PaymentResponseStatus
{
    /// <summary>
    /// UNDEFINED is 1, so a numeric code of "1" also parses to it.
    /// </summary>
    UNDEFINED = 1,
	SUCCESS_ZERO = 0,
	/// 成功
	SUCCESS = 200,
	/// 成功（リトライ）
	SUCCESS_RETRY = 201,
	/// バンドルID不正
	ERR_BUNDLE_ID = 401,
	/// プロダクトID不正
	ERR_PRODUCT_ID = 402,
	/// トランザクションID不正
	ERR_TRANSACTION_ID = 403,
	/// 検証レシートが見つからない
	ERR_NOT_FOUND = 404,
	/// 注文のID不正
	ERR_ORDER_ID = 405,
	/// レシートチェック失敗
	ERR_RECEIPT_CHECK = 500,
    /// サンドボックスでの購入テスト
    SANDBOX = 21007
}

public enum PurchaseItemType {
	DEKA_PT = 1,
	EVENT_PT = 2,
}

public static class PurchaseUtils
{
    public static PaymentResponseStatus ParseToPaymentResponseStatus(string statusCode)
    {
        PaymentResponseStatus result;
        try
        {
            // Any parsed int is cast even when no member has that value, e.g. "999" becomes
            // (PaymentResponseStatus)999, which IsSuccess rejects; a null, empty or non-numeric
            // string throws and yields UNDEFINED.
            result = (PaymentResponseStatus)int.Parse(statusCode);
        }
        catch (System.Exception)
        {
            result = PaymentResponseStatus.UNDEFINED;
        }
        return result;
    }

    public static bool IsSuccess(PaymentResponseStatus status) {
        //ゼロは正常
        if (status == PaymentResponseStatus.SUCCESS_ZERO) return true;

		if (status == PaymentResponseStatus.SUCCESS || status == PaymentResponseStatus.SUCCESS_RETRY) {
			return true;
		}
		// SANDBOX counts as success only in development builds.
		if (Debug.isDebugBuild && status == PaymentResponseStatus.SANDBOX) {
			return true;
		}
		return false;
	}

    /// <summary>
    /// 削除してよいレシートのステータス
    /// </summary>
    public static bool IsErrorDeletableReceipt(PaymentResponseStatus status)
    {
        // Only ERR_RECEIPT_CHECK (500) keeps the receipt; every other status, including successes
        // and UNDEFINED, returns true.
        if (status == PaymentResponseStatus.ERR_RECEIPT_CHECK)
        {
            return false;
        }
        return true;
    }
}
