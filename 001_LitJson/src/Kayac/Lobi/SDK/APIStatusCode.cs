using UnityEngine;
using LitJson;

namespace Kayac.Lobi.SDK
{
	/// <summary>
	/// Zero means success. Every failure code is 100 or above.
	/// </summary>
	public enum APIStatusCode
	{
		/// <summary>
		/// API呼び出し成功
		/// </summary>
		Success = 0,
		
		/// <summary>
		/// ネットワークエラーによる失敗
		/// </summary>
		NetworkError = 100,
		/// <summary>
		/// サーバーを起因とするエラー
		/// </summary>
		ResponseError = 101,
		/// <summary>
		/// Unityでは起こる見込みがないエラー．
		/// </summary>
		FatalError = 102,
	}
}
