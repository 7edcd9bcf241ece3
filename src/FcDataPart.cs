using UnityEngine;

/// <summary>
/// Serialized so words can be edited per part in the Inspector.
/// </summary>
[System.Serializable]
public class FcDataPart
{
	/// <summary>
	/// One entry per word of the part; its Length is the word count used for lastWord.
	/// </summary>
	public int[] words;   // Признак использования слова
}	
