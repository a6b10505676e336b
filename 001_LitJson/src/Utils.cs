using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 共通の小物（ハッシュ、セーブデータの暗号化、ネイティブダイアログ、インジケータ、数値の丸め）
/// </summary>
public static class Utils {

	// セーブデータ暗号化の鍵の元。ビルドの種類（Dev / Prod）に関わらず同じ鍵で読めるようにする
	private const string SAVE_DATA_PASSPHRASE = "userData_key";

	private static byte[] saveDataKey {
		get {
			using (var sha = SHA256.Create ()) {
				return sha.ComputeHash (Encoding.UTF8.GetBytes (SAVE_DATA_PASSPHRASE));
			}
		}
	}

	/// <summary>
	/// 文字列の MD5（小文字の16進）
	/// </summary>
	public static string Md5 (string source) {
		using (var md5 = MD5.Create ()) {
			byte[] hash = md5.ComputeHash (Encoding.UTF8.GetBytes (source));
			var builder = new StringBuilder ();
			foreach (var b in hash) builder.Append (b.ToString ("x2"));
			return builder.ToString ();
		}
	}

	/// <summary>
	/// AES-256 (CBC) with a fresh IV per call; the result is Base64 of IV + cipher text, so the
	/// same text never gives the same string twice.
	/// </summary>
	public static string encrypt (string text) {
		using (var aes = Aes.Create ()) {
			aes.Key = saveDataKey;
			aes.GenerateIV ();
			using (var stream = new MemoryStream ()) {
				stream.Write (aes.IV, 0, aes.IV.Length);
				using (var crypto = new CryptoStream (stream, aes.CreateEncryptor (), CryptoStreamMode.Write)) {
					byte[] plain = Encoding.UTF8.GetBytes (text);
					crypto.Write (plain, 0, plain.Length);
				}
				return Convert.ToBase64String (stream.ToArray ());
			}
		}
	}

	/// <summary>
	/// encrypt の逆。先頭16バイトが IV
	/// </summary>
	public static string decrypt (string encrypted) {
		byte[] data = Convert.FromBase64String (encrypted);
		using (var aes = Aes.Create ()) {
			aes.Key = saveDataKey;
			byte[] iv = new byte[aes.BlockSize / 8];
			Array.Copy (data, iv, iv.Length);
			aes.IV = iv;
			using (var decryptor = aes.CreateDecryptor ()) {
				byte[] plain = decryptor.TransformFinalBlock (data, iv.Length, data.Length - iv.Length);
				return Encoding.UTF8.GetString (plain);
			}
		}
	}

	/// <summary>
	/// OK ボタンだけのダイアログ
	/// </summary>
	public static void ShowSubmitDialog (string title, string message) {
		DialogManager.Instance.ShowSubmitDialog (title, message, (bool isOK) => {
			Debug.Log ("ダイアログを閉じた: " + title);
		});
	}

	/// <summary>
	/// 文言だけのダイアログ
	/// </summary>
	public static void ShowDialogMessage (string message) {
		DialogManager.Instance.ShowSubmitDialog (message, (bool isOK) => {
			Debug.Log ("ダイアログを閉じた: " + message);
		});
	}

	/// <summary>
	/// Starts the activity indicator; the coroutine yields once so it shows before the work
	/// that follows. StopIndicator ends it.
	/// </summary>
	public static IEnumerator Loading () {
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (0);
	}

	public static void StopIndicator () {
		Handheld.StopActivityIndicator ();
	}

	/// <summary>
	/// ストアのレビューページを開く
	/// </summary>
	public static void OpenReviewPage () {
		Application.OpenURL (Config.STORE_URL);
	}

	/// <summary>
	/// Exp as a whole count, rounded down. Going through decimal (7 significant digits) drops
	/// float noise, so a product meant to be whole, such as 6.9999995, counts as 7.
	/// </summary>
	public static long PerseExpToLong (float exp) {
		return (long)Math.Floor ((decimal)exp);
	}

	/// <summary>
	/// 小数点以下 digits 桁で切り捨てる（0.567 を2桁なら 0.56）
	/// </summary>
	public static float ToRoundDown (float value, int digits) {
		decimal scale = (decimal)Math.Pow (10, digits);
		return (float)(Math.Floor ((decimal)value * scale) / scale);
	}

	/// <summary>
	/// 使っていないリソースを解放する
	/// </summary>
	public static void UnloadResources () {
		Resources.UnloadUnusedAssets ();
		GC.Collect ();
	}
}
