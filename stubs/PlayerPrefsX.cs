// Replacement for the PlayerPrefsX array-prefs script: only the member that the project's code calls.
using UnityEngine;

public class PlayerPrefsX
{
	public static bool SetStringArray(string key, string[] stringArray)
	{
		PlayerPrefs.SetString(key, string.Join("\n", stringArray));
		return true;
	}
}
