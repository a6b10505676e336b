/*
 * Builds descriptions of server API requests. Factory maps a RequestApi value to an ApiBase
 * subclass. GetUrl or SendUrl joins the configured "Url"/"Api" base with that subclass's endpoint,
 * and SendParams returns the subclass's post dictionary. For the payment request, data passed to
 * PostData(Dictionary) before SendParams becomes the body; otherwise an empty dictionary is sent.
 * GenerateHeader supplies identity headers, while CheckApiFailed and SearchFailedLabel turn
 * numeric result codes into a success flag or a label.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

// サーバー通信のAPIを処理するスクリプト
public class Api {
	// スクリプト内だけで使うものたち
	public abstract class ApiBase {
		/// <summary>
		/// Stored by SetVariables and the two SetHash overloads for subclasses to read; each later
		/// call replaces the earlier reference.
		/// </summary>
		protected string str;
		protected Dictionary<string, string> dataSet;
		protected Dictionary<string, object> dataObjSet;

		/// <summary>
		/// The endpoint is appended with no separator, so a base "B/" plus "users/index" gives
		/// "B/users/index".
		/// </summary>
		protected abstract string EndPoint ();
		/// <summary>
		/// Overloaded with the public PostData(Dictionary) below: this form builds the request
		/// body, while the other only stores input and does nothing in the base class.
		/// </summary>
		protected abstract Dictionary<string, object> PostData ();

		/// <summary>
		/// 送信したいパラメーターを設定する
		/// </summary>
		/// <param name="setData">Set data.</param>
		public virtual void PostData (Dictionary<string, object> setData) { }

		/// <summary>
		/// エラーメッセージを返す
		/// </summary>
		/// <returns>The message.</returns>
		/// <param name="errorCode">Error code.</param>
		public string ErrorMessage (int errorCode) {
			return "error";
		}

		/// <summary>
		/// API送信用のURLを作成する
		/// </summary>
		/// <returns>The URL.</returns>
		public string GetUrl () {
			// Gives the same result as SendUrl.
			return Config.Get ("Url", "Api") + EndPoint ();
		}

		/// <summary>
		/// Apiクラスで使用される変数を設定できる
		/// </summary>
		/// <param name="inputStr">Input string.</param>
		public virtual void SetVariables (string inputStr) {
			str = inputStr;
		}

		public virtual void SetHash (Dictionary<string, string> inputDataSet) {
			dataSet = inputDataSet;
		}

		public virtual void SetHash (Dictionary<string, object> inputObjDataSet) {
			dataObjSet = inputObjDataSet;
		}

		/// <summary>
		/// API送信用のURLを作成する
		/// </summary>
		/// <returns>The URL.</returns>
		public string SendUrl () {
			return Config.Get ("Url", "Api") + EndPoint ();
		}

		/// <summary>
		/// API送信用のパラメーターを作成する
		/// </summary>
		/// <returns>The parameters.</returns>
		public Dictionary<string, object> SendParams () {
			// Delegates to the protected PostData() so callers can get the body without access to
			// the subclass member.
			return PostData ();
		}
	}

	/*
	 * ユーザ情報API
	 */
	public class ApiGetUserInfo : ApiBase {
		protected override string EndPoint () {
			return "users/index";
		}

		protected override Dictionary<string, object> PostData () {
			// API送信用Dictionary
			Dictionary<string, object> result = new Dictionary<string, object> ();

			// Always a new empty dictionary; this request sends no body parameters.
			return result;
		}

	}

	/*
	 * ショップ決済処理API
	 */
	public class ApiPostShopPayment : ApiBase {

		private Dictionary<string, object> postData;

		protected override string EndPoint () {
			return "sarabashop/payment";
		}

		protected override Dictionary<string, object> PostData () {
			// API送信用Dictionary
			Dictionary<string, object> result = new Dictionary<string, object> ();

			// Null or empty stored data falls back to the new empty dictionary, so the result is
			// never null. Non-empty data is returned as the same instance, so later changes by the
			// caller show up in it.
			if (postData != null && postData.Any ()) {
				result = postData;
			}

			return result;
		}
		/// <summary>
		/// Replaces any earlier data; passing null makes PostData() return an empty dictionary
		/// again.
		/// </summary>
		public override void PostData (Dictionary<string, object> setData) {
			postData = setData;
		}

	}

	// 各API値
	public enum RequestApi {
		/// <summary>
		/// Factory switches on these values; an int cast to an undefined value makes Factory return
		/// null.
		/// </summary>
		GetUserInfo = 1,        // ユーザー情報
		PostShopPayment = 2,        // ショップ決済

	}

	// エラー一覧
	public enum FailedCode {
		// System
		Success = 0,		///< 成功
		RequestParamIllegal = 1,		///< リクエストパラメータ不正
		JsonDecodeFailure = 2,		///< Jsonデコード失敗
		UndefinedUuId = 3,		///< 未定義のUUID
		UnregisteredUserId = 4,		///< 未登録のユーザID
		AppVersionUp = 5,
		MasterVersionUp = 6,
		ServerMaintenacne = 7,		///< サーバメンテナンス中
		InternalServerError = 8,		///< サーバ内部エラー
		AccessDenied = 9,

		// Payment
		PAYMENT_SUCCESS = 200,
		/// <summary>
		/// Payment codes share this enum with the system codes, so Success (0) and PAYMENT_SUCCESS
		/// (200) are separate values.
		/// </summary>
		SUCCESS_RETRY = 201,
		ERR_BUNDLE_ID = 401,
		ERR_PRODUCT_ID = 402,
		ERR_TRANSACTION_ID = 403,
		ERR_NOT_FOUND = 404,
		ERR_ORDER_ID = 405,
		ERR_RECEIPT_CHECK = 500,
		SANDBOX = 21007,

		// UserCheck
		UserRegisterDuplicateUuid = 30100,

		// BingoCard
		PresentError = 30200,

	}

	/// <summary>
	/// Success has no entry, so SearchFailedLabel(Success) returns "etc".
	/// </summary>
	public static readonly Dictionary<Api.FailedCode, string> errorLabel = new Dictionary<FailedCode, string> {
		{ Api.FailedCode.RequestParamIllegal, "RequestParamIllegal" },
		{ Api.FailedCode.JsonDecodeFailure, "JsonDecodeFailure" },
		{ Api.FailedCode.UndefinedUuId, "UndefinedUuId" },
		{ Api.FailedCode.UnregisteredUserId, "UnregisteredUserId" },
		{ Api.FailedCode.AppVersionUp, "AppVersionUp" },
		{ Api.FailedCode.MasterVersionUp, "MasterVersionUp" },
		{ Api.FailedCode.ServerMaintenacne, "ServerMaintenacne" },
		{ Api.FailedCode.InternalServerError, "InternalServerError" },
		{ Api.FailedCode.AccessDenied, "AccessDenied" },
		{ Api.FailedCode.PAYMENT_SUCCESS, "PAYMENT_SUCCESS" },
		{ Api.FailedCode.SUCCESS_RETRY, "SUCCESS_RETRY" },
		{ Api.FailedCode.ERR_BUNDLE_ID, "ERR_BUNDLE_ID" },
		{ Api.FailedCode.ERR_PRODUCT_ID, "ERR_PRODUCT_ID" },
		{ Api.FailedCode.ERR_TRANSACTION_ID, "ERR_TRANSACTION_ID" },
		{ Api.FailedCode.ERR_NOT_FOUND, "ERR_NOT_FOUND" },
		{ Api.FailedCode.ERR_ORDER_ID, "ERR_ORDER_ID" },
		{ Api.FailedCode.ERR_RECEIPT_CHECK, "ERR_RECEIPT_CHECK" },
		{ Api.FailedCode.SANDBOX, "SANDBOX" },
		{ Api.FailedCode.UserRegisterDuplicateUuid, "UserRegisterDuplicateUuid" },
		{ Api.FailedCode.PresentError, "PresentError" },
	};

	public static string SearchFailedLabel (FailedCode failedCode) {
		// Any code without an entry, for example (FailedCode)999, yields "etc" instead of
		// throwing.
		return errorLabel.ContainsKey (failedCode) ? errorLabel [failedCode] : "etc";
	}

	/// <summary>
	/// Api列挙型から該当クラスを返す
	/// </summary>
	/// <returns>The factory.</returns>
	/// <param name="apiKey">Api key.</param>
	public static ApiBase Factory (RequestApi apiKey) {
		switch (apiKey) {
		case Api.RequestApi.GetUserInfo:
			return new ApiGetUserInfo ();
		case Api.RequestApi.PostShopPayment:
			return new ApiPostShopPayment ();
		default:
			// Callers must check for null before calling GetUrl or SendParams.
			return null;
		}
	}

	/// <summary>
	/// 結果判定
	/// </summary>
	/// <param name="apiFailed">Api failed.</param>
	public static bool CheckApiFailed (int apiFailed) {
		// 成功ならtrue
		bool res = false;

		// Only 0 returns true. Codes 1 to 7 log their own messages. Everything else falls into
		// default, which logs an internal error and returns false: 8, 9, any payment code such as
		// 200, and any undefined number.
		switch (apiFailed) {
		case (int)FailedCode.Success:
			Debug.Log ("Api Success");
			res = true;
			break;
		case (int)FailedCode.RequestParamIllegal:
			Debug.Log ("Api Error: Request Parameter");
			break;
		case (int)FailedCode.JsonDecodeFailure:
			Debug.Log ("Api Error: JsonDecode Failed");
			break;
		case (int)FailedCode.UndefinedUuId:
			Debug.Log ("Api Error: uuid Unknown");
			break;
		case (int)FailedCode.UnregisteredUserId:
			Debug.Log ("Api Error: uuid Unregister");
			break;
		case (int)FailedCode.AppVersionUp:
			Debug.Log ("Api Error: Appli VersionUp");
			break;
		case (int)FailedCode.MasterVersionUp:
			Debug.Log ("Api Error: Master VersionUp");
			break;
		case (int)FailedCode.ServerMaintenacne:
			Debug.Log ("Api Error: Server Maintenance");
			break;
		default:
			Debug.Log ("Api Error: Internal Server Error");
			break;
		}

		return res;
	}

	/// <summary>
	/// API通信時に付与するHeaderを生成する
	/// </summary>
	/// <returns>The header.</returns>
	public static Dictionary<string, string> GenerateHeader () {
		// UUIDを生成
		string uuid = PersonalData.GenerateUUID ();
		// UUIDとUserHashからhash値を生成
		string hash = PersonalData.GenerateUserHash (uuid);
		// The hash is derived from the uuid of this same call, so User-Uuid and User-Hash must be
		// sent together from one result.
		Dictionary<string, string> header = new Dictionary<string, string> {
			{ "User-Id", PersonalData.playData.userID },
			{ "User-Uuid", uuid },
			{ "User-Hash", hash }
		};

		return header;
	}
}
