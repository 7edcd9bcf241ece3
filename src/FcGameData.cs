/*
 * Lazily created holder of theme data. The static theme and part pick the current entries, with -1
 * meaning none, and per-theme progress lives in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class FcGameData
{
	public static FcGameData instance
	{
		get
		{
			if(_instance == null)
				_instance = new FcGameData();

			return _instance;
		}
	}

	public static FcThemeData currentTheme
	{
		get
		{
			return theme < 0 ? null : instance.themes[theme];
		}
	}

	public static FcPartData currentPart
	{
		get
		{
			return currentTheme == null ? null : currentTheme.parts[part];
		}
	}

	public static string GetThemeName()
	{
		string name = "theme_" + theme;

		// Theme 0 is seeded with 1 on first use; other themes read 0 until written.
		if(!PlayerPrefs.HasKey(name) && theme == 0)
			PlayerPrefs.SetInt(name, 1);

		return name;
	}

	public static int GetThemeProgress()
	{
		return PlayerPrefs.GetInt(GetThemeName());
	}

	public static int AddThemeProgress()
	{
		string name = GetThemeName();
		int    prog = PlayerPrefs.GetInt(name);

		Debug.Log("AddThemeProgress: " + prog + " / " + part);

		// Progress grows only when it is one past the current part and below 10, so prog 1 at part
		// 0 becomes 2, while prog 3 at part 0 stays 3.
		if(prog - 1 == part && prog < 10)
			prog ++;

		PlayerPrefs.SetInt(name, prog);

		return prog;
	}

	protected static FcGameData _instance;
	public static int theme = -1;
	public static int part  = -1;

	public FcThemeData[] themes = new FcThemeData[0];
}
