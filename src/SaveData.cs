/*
 * Keeps the save in PlayerPrefs; SetBool goes through SetInt, and writes reach storage only when
 * saveNow is true or DeleteAll runs.
 */
using UnityEngine;

/// <summary>
/// The save game, over PlayerPrefs; bools are stored as 1 and 0.
/// </summary>
public static class SaveData
{
	public static bool GetBool(string key, bool defaultValue = false)
	{
		// Only a stored 1 reads true; any other stored number reads false.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	public static void SetBool(string key, bool value, bool saveNow = false)
	{
		SetInt(key, value ? 1 : 0, saveNow);
	}

	public static int GetInt(string key, int defaultValue = 0)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value, bool saveNow = false)
	{
		PlayerPrefs.SetInt(key, value);
		if(saveNow) PlayerPrefs.Save();
	}

	public static void DeleteAll()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}
}
