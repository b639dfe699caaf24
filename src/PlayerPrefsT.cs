using UnityEngine;

/// <summary>
/// Keeps arrays in PlayerPrefs.
/// </summary>
public class PlayerPrefsT
{
	/// <summary>
	/// Stores the ints of the array under key, comma separated.
	/// </summary>
	public static bool SetIntArray(string key, UnityScript.Lang.Array array)
	{
		string s = string.Empty;
		foreach (object o in array)
			s += (s.Length > 0 ? "," : string.Empty) + System.Convert.ToInt32(o);
		PlayerPrefs.SetString(key, s);
		return true;
	}
}
