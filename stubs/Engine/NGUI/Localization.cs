// Stand-in for NGUI: localized strings from the key=value lines of the text asset "Localization".
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
	static TextAsset source;
	static Dictionary<string, string> strings = new Dictionary<string, string>();

	public static string Get(string key)
	{
		var asset = Resources.Load("Localization") as TextAsset;
		if (asset != source)
		{
			source = asset;
			strings = new Dictionary<string, string>();
			foreach (string line in asset.text.Split('\n'))
			{
				int i = line.IndexOf('=');
				if (i > 0) strings[line.Substring(0, i)] = line.Substring(i + 1).TrimEnd('\r');
			}
		}
		return strings.TryGetValue(key, out string value) ? value : key;
	}
}
