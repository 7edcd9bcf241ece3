using UnityEngine;

/// <summary>
/// Shared game state: the selected mode and part, the theme tables from FcDataView, and the
/// progress, scores and settings kept in PlayerPrefs.
/// </summary>
public static class FcData
{
	// Order matches the mode carousel, which casts its index to Mode.
	public enum Mode { easy, hard, tournament }

	public const int progressComplete = 11;	// все 10 частей пройдены
	private const float timePart = 60f;			// как у FcTimer по умолчанию
	private const string supportMail = "support@studio.example";

	public static Mode mode = Mode.easy;
	public static FcDataTheme[] themes;
	public static FcDataCurrent current = new FcDataCurrent();

	public static bool advertisingFirstLunch = true;
	public static bool showVote = false;
	public static bool LastWord = false;
	public static int wordsCollected = 0;

	#region Settings

	public static bool soundEnable
	{
		get { return GetFlag("SoundEnable"); }
		set { PlayerPrefs.SetInt("SoundEnable", value ? 1 : 0); }
	}

	public static bool EnableTips
	{
		get { return GetFlag("EnableTips"); }
		set { PlayerPrefs.SetInt("EnableTips", value ? 1 : 0); }
	}

	// Ads stay on until the no-ads receipt is checked.
	public static bool advertising
	{
		get { return GetFlag("Advertising"); }
		set { PlayerPrefs.SetInt("Advertising", value ? 1 : 0); }
	}

	// On unless switched off.
	private static bool GetFlag(string key)
	{
		return !PlayerPrefs.HasKey(key) || PlayerPrefs.GetInt(key) == 1;
	}

	public static void SendEmail(string subject)
	{
		Application.OpenURL("mailto:" + supportMail + "?subject=" + System.Uri.EscapeDataString(subject));
	}

	#endregion

	#region Content

	public static string GetWord(int theme, int part, int word)
	{
		return Localization.Get("GameText_" + theme + "_part_" + part + "_str_" + word + "_word");
	}

	public static int GetNumParts(int theme)
	{
		return themes[theme].parts.Length;
	}

	public static int GetNumWordsPart(int theme, int part)
	{
		return themes[theme].parts[part].words.Length;
	}

	public static int GetNumWordsTheme(int theme)
	{
		int num = 0;
		for(int p = 0; p < GetNumParts(theme); p++)
			num += GetNumWordsPart(theme, p);
		return num;
	}

	public static int GetNumLettersPart(int theme, int part)
	{
		int num = 0;
		for(int w = 0; w < GetNumWordsPart(theme, part); w++)
			num += GetWord(theme, part, w).Length;
		return num;
	}

	public static int GetNumLettersTheme(int theme)
	{
		int num = 0;
		for(int p = 0; p < GetNumParts(theme); p++)
			num += GetNumLettersPart(theme, p);
		return num;
	}

	public static float GetTimePart(int theme, int part)
	{
		return timePart;
	}

	public static float GetTimeTheme(int theme)
	{
		float time = 0;
		for(int p = 0; p < GetNumParts(theme); p++)
			time += GetTimePart(theme, p);
		return time;
	}

	#endregion

	#region Progress

	/// <summary>
	/// Number of open parts. The first theme starts with one; the others stay locked (0) until
	/// the unlock-levels purchase is restored ("OpenLevels").
	/// </summary>
	public static int GetProgress(int theme)
	{
		int start = (theme == 0 || PlayerPrefs.GetInt("OpenLevels") == 1) ? 1 : 0;
		return Mathf.Max(start, PlayerPrefs.GetInt("Progress_" + theme));
	}

	public static void AddProgress(int theme)
	{
		// Only winning the last open part opens the next one; replays change nothing.
		int progress = GetProgress(theme);
		if(current.partID == progress - 1 && progress < progressComplete)
			PlayerPrefs.SetInt("Progress_" + theme, progress + 1);
	}

	// The cartoon is offered after the theme's last part.
	public static bool GetPopUpMult()
	{
		return current.partID == GetNumParts(current.themeID) - 1;
	}

	// True once, the first time every theme is complete.
	public static bool GetPopUpComplete()
	{
		if(themes == null || PlayerPrefs.GetInt("PopUpComplete") == 1)
			return false;

		for(int t = 0; t < themes.Length; t++)
			if(GetProgress(t) < progressComplete)
				return false;

		PlayerPrefs.SetInt("PopUpComplete", 1);
		return true;
	}

	#endregion

	#region Scores

	public static string GetScorePart(int theme, int part)
	{
		return GetScore("Score_" + theme + "_" + part);
	}

	public static string GetScoreTournament(int theme)
	{
		return GetScore("ScoreTour_" + theme);
	}

	// Keeps the better of the stored and the new score of the current part or tournament.
	public static void SetScore(string score)
	{
		string key = (mode == Mode.tournament)
			? "ScoreTour_" + current.themeID
			: "Score_" + current.themeID + "_" + current.partID;

		int value = int.Parse(score);
		if(!PlayerPrefs.HasKey(key) || PlayerPrefs.GetInt(key) < value)
			PlayerPrefs.SetInt(key, value);
	}

	public static string GetBestResult()
	{
		string best = string.Empty;
		for(int t = 0; themes != null && t < themes.Length; t++)
		{
			string score = GetScoreTournament(t);
			if(score != string.Empty && (best == string.Empty || int.Parse(score) > int.Parse(best)))
				best = score;
		}
		return best;
	}

	private static string GetScore(string key)
	{
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key).ToString() : string.Empty;
	}

	#endregion
}
