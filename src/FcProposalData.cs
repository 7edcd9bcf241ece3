/*
 * Serializable sentence holder that splits proposal into words on spaces, re-splitting only when
 * the text changes, and exposes the word at wordID.
 */
using UnityEngine;

[System.Serializable]
public class FcProposalData
{
	public int wordID;
	public string proposal = string.Empty;

	private string proposal_;
	private string[] words_;

	public string[] words
	{
		get
		{
			if(proposal_ != proposal)
			{
				proposal_ = proposal;
				words_ = proposal.Split(" ".ToCharArray());
			}
			return words_;
		}
	}

	public string currentWord
	{
		get{ return words[wordID]; }
	}

}
