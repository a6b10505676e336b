/*
 * Thin wrapper around Unity PlayerPrefs that also holds shared key names. Every put method writes
 * the value and calls Save at once. Every get method returns the given default when the key is
 * absent.
 */
using UnityEngine;

public class PrefSys {

    // 連続通信買い物防止
    public readonly string coinReceipt = "coinReceipt";

    // チュートリアルフラグ
    public readonly string tutorial1   = "tutorial1";
    public readonly string tutorial2   = "tutorial2";
    public readonly string tutorial3   = "tutorial3";
    public readonly string tutorial4   = "tutorial4";
    public readonly string tutorial5   = "tutorial5";
    public readonly string tutorial6   = "tutorial6";

    public void putint(string label, int put)
    {
        PlayerPrefs.SetInt(label, put);
        PlayerPrefs.Save();
    }

    public void putstring(string label, string put)
    {
        PlayerPrefs.SetString(label, put);
        PlayerPrefs.Save();
    }

    public void putfloat(string label, float put)
    {
        PlayerPrefs.SetFloat(label, put);
        PlayerPrefs.Save();
    }

    public int getint(string label, int def)
    {
        return PlayerPrefs.GetInt(label, def);
    }

    public string getstring(string label, string def)
    {
        return PlayerPrefs.GetString(label, def);
    }

    public float getfloat(string label, float def)
    {
        return PlayerPrefs.GetFloat(label, def);
    }

    public bool exists(string label)
    {
        return PlayerPrefs.HasKey(label);
    }

    public void delete(string label)
    {
        // Unlike the put methods, this does not call Save, so the removal is only written at the
        // next save.
        PlayerPrefs.DeleteKey(label);
    }
}
