/*
 * Holds the current theme, part and word indices and resolves them through FcData. It returns
 * null, an empty string or -1 when themes are absent or the theme index is past the loaded themes.
 */
using UnityEngine;

public class FcDataCurrent 
{
	public int   themeID;    // ID темы
	public int   partID;     // ID части
	public int   wordID;     // ID слова

	public FcDataTheme theme
	{
		get
		{
			return FcData.themes == null || themeID >= FcData.themes.Length ? null : FcData.themes[themeID];
		}
	}
	
	public FcDataPart part
	{
		get
		{
			// A null theme yields null here, and every getter built on part then falls back.
			return theme == null ? null : theme.parts[partID];
		}
	}
	
	public int GetStringTextCount()
	{
		return part == null ? -1 : part.words.Length;
	}

	public string word
	{
		get
		{
			return part == null ? string.Empty : FcData.GetWord(themeID, partID, wordID);
		}
	}

	public bool lastWord
	{
		get
		{
			// With no part the count is -1, so this compares wordID with -2; with five words it is
			// true at wordID 4.
			return wordID == GetStringTextCount() - 1;
		}
	}

	public string url
	{
		get
		{
			return theme == null ? string.Empty : theme.url;
		}
	}

	public float timePart
	{
		get
		{
			return FcData.GetTimePart(themeID, partID);
		}
	}

	public float timeTheme
	{
		get
		{
			return FcData.GetTimeTheme(themeID);
		}
	}

	public int lettersPart
	{
		get
		{
			return FcData.GetNumLettersPart(themeID, partID);
		}
	}

	public int lettersTheme
	{
		get
		{
			return FcData.GetNumLettersTheme(themeID);
		}
	}

	public int wordsPart
	{
		get
		{
			return FcData.GetNumWordsPart(themeID, partID);
		}
	}

	public int wordsTheme
	{
		get
		{
			return FcData.GetNumWordsTheme(themeID);
		}
	}

	public void AddProgress()
	{
		FcData.AddProgress(themeID);
	}
}	
