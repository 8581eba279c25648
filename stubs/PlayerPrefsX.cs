// Stand-in for the common PlayerPrefsX helper script: keeps a string array in one PlayerPrefs string under the key, each item as "length:text".
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class PlayerPrefsX {
	public static bool SetStringArray(string key, string[] stringArray) {
		var sb = new StringBuilder();
		foreach (var item in stringArray ?? new string[0]) sb.Append((item ?? "").Length).Append(':').Append(item);
		PlayerPrefs.SetString(key, sb.ToString());
		return true;
	}

	public static string[] GetStringArray(string key) {
		var list = new List<string>();
		if (!PlayerPrefs.HasKey(key)) return list.ToArray();
		string s = PlayerPrefs.GetString(key);
		for (int i = 0, c, n; i < s.Length; i = c + 1 + n) {
			c = s.IndexOf(':', i);
			if (c < 0 || !int.TryParse(s.Substring(i, c - i), out n) || n < 0 || c + 1 + n > s.Length) break;
			list.Add(s.Substring(c + 1, n));
		}
		return list.ToArray();
	}
}
