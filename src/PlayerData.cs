/*
 * Keeps the save as a string dictionary in a JSON file named after the game under
 * persistentDataPath. Load reads that file or starts empty, and setters change memory only. They
 * mark the data dirty just when a value really differs, and CheckSave writes the file and clears
 * the mark. Numbers and booleans are stored as their text.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class PlayerData
{
	static Dictionary<string, string> values = new Dictionary<string, string>();
	static string path;
	static bool changed;

	// True when the game had no saved data at Load; the first CheckSave then creates it.
	public static bool IsNew;

	public static void Load(string gameName)
	{
		path = Path.Combine(Application.persistentDataPath, gameName + ".save");
		IsNew = !File.Exists(path);
		values = IsNew ? new Dictionary<string, string>()
			: JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
		changed = IsNew;
	}

	public static void CheckSave()
	{
		// Before Load the path is null, so nothing is written.
		if (changed && path != null)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonSerializer.Serialize(values));
			changed = false;
		}
	}

	static void Set(string key, string value)
	{
		values.TryGetValue(key, out var old);
		// Setting the same text again leaves changed alone, so no write follows.
		if (old != value)
		{
			values[key] = value;
			changed = true;
		}
	}

	public static string GetString(string key, string defaultValue)
	{
		return values.TryGetValue(key, out var value) ? value : defaultValue;
	}

	public static void SetString(string key, string value) { Set(key, value); }

	public static int GetInt(string key, int defaultValue)
	{
		// The stored text must parse as an int; text put there by SetString that is not a number
		// makes int.Parse throw.
		return values.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
	}

	public static void SetInt(string key, int value) { Set(key, value.ToString()); }

	public static bool GetBool(string key, bool defaultValue)
	{
		// SetBool stores True or False, which bool.Parse reads back.
		return values.TryGetValue(key, out var value) ? bool.Parse(value) : defaultValue;
	}

	public static void SetBool(string key, bool value) { Set(key, value.ToString()); }
}
