/*
 * Splits proposal on spaces, re-splitting only when the text has changed since the last read, and
 * returns the highlighted word by its index.
 */
using UnityEngine;

[System.Serializable]
public class FcDataProposal
{
	public string proposal;   // Предложение
	public int    word;       // Выделенное слово

	private string[] words_;
	private string   proposal_;

	public string[] words
	{
		get
		{
			if(proposal_ != proposal)
			{
				proposal_ = proposal;
				words_    = proposal.Split(" ".ToCharArray());
			}

			return words_;
		}
	}

	public string currentWord
	{
		get
		{
			return words[word];
		}
	}
}	
