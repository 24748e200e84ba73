using UnityEngine;

/// <summary>
/// The player's save: each record is a string kept in PlayerPrefs under its key.
/// </summary>
public static class StorageLocal
{
	public static bool exist(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static string get(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public static void put(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}
}
