/*
 * Stores PlayData as JSON in an encrypted file under the app's persistent data path and reads it
 * back. Save appends an end marker to the JSON before encrypting it. Load decrypts the file, cuts
 * the text at that marker and parses the rest. Load returns a fresh PlayData when no file exists.
 */
using System;
using System.IO;
using LitJson;
using UnityEngine;

public static class SaveLoad
{
    // ファイル名
    private const string prefsKeyName = "userData";

    // ファイルパス。先頭の/がかなり重要
    private const string fileName = "/userData";

    /// <summary>
    /// Anything decrypted after this marker is dropped on load; when the marker is missing, the
    /// whole text is parsed.
    /// </summary>
    private const string jsonTerminatedString = "[END]";

    public static bool Save(PlayData playData)
    {
        // JSONを生成して
        var json = JsonMapper.ToJson(playData) + jsonTerminatedString;
        Debug.Log("saved json: " + json);

        // 暗号化して
        var encryptedData = Utils.encrypt(json);

	    var file = new FileStream(FilePath, FileMode.Create, FileAccess.Write);
	    using (var bw = new BinaryWriter(file))
	    {
	        // Load reads this back with BinaryReader.ReadString, so the written form must stay one
	        // that ReadString accepts.
	        bw.Write(encryptedData);
	        bw.Close();
	    }

        Debug.LogWarning("SaveData Saved");

        return true;
    }

    public static PlayData Load()
    {
        PlayData playData;

        if (File.Exists (FilePath)) {
            var file = new FileStream(FilePath, FileMode.Open, FileAccess.Read);

            using (var reader = new BinaryReader (file)) 
            {
                // 暗号化されたデータを読み込む
                var encryptedData = reader.ReadString ();

                // 複合化する
                var decryptedData = Utils.decrypt (encryptedData);

                // チェック
                var index = decryptedData.IndexOf (jsonTerminatedString);

                if (index >= 0) {
                    decryptedData = decryptedData.Substring (0, index);
                }

                // PlayDataを吐き出す
                playData = JsonMapper.ToObject<PlayData> (decryptedData);

                reader.Close ();
            }

            Debug.Log ("SaveData Loaded");
        } else {
            // With no save file, a default PlayData is returned instead of an error.
            playData = new PlayData ();
            Debug.Log ("SaveData NotFound");
        }

        return playData;
    }

    public static string FilePath
    {
        get
        {
            return Application.persistentDataPath + fileName;
        }
    }
}
