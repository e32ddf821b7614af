// Replacement of the outside script PlayerPrefsX: arrays kept in PlayerPrefs as JSON strings.
// Written from AEDatabase's calls, not from the original script.
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetBoolArray (string key, bool [] value) { return SetArray (key, value); }
	public static bool SetIntArray (string key, int [] value) { return SetArray (key, value); }
	public static bool SetStringArray (string key, string [] value) { return SetArray (key, value); }
	public static bool [] GetBoolArray (string key) { return GetArray<bool> (key); }
	public static int [] GetIntArray (string key) { return GetArray<int> (key); }
	public static string [] GetStringArray (string key) { return GetArray<string> (key); }

	/// <summary>Stores nothing for a null array and says so.</summary>
	static bool SetArray<T> (string key, T [] value)
	{
		if (value == null)
			return false;
		PlayerPrefs.SetString (key, JsonSerializer.Serialize (value));
		return true;
	}

	/// <summary>An empty array when the key holds none.</summary>
	static T [] GetArray<T> (string key)
	{
		return JsonSerializer.Deserialize<T []> (PlayerPrefs.GetString (key, "[]"));
	}
}
