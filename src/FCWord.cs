/*
 * Collects pressed letters in order, giving each the next slot, and compares the built string with
 * word once the counts match.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode()]
public class FCWord : MonoBehaviour
{
	public string      word;
	public string      wordCurrent = string.Empty;
	public List<GameObject> slots  = new List<GameObject>();
	public List<FCChar>     chars  = new List<FCChar>();

	public void addChar(FCChar chr)
	{
		if(chars.IndexOf(chr) == -1)
		{
			chr.slot     = slots[chars.Count].transform;
			chars.Add(chr);
			wordCurrent += chr.wordChar;
		}

		if(word.Length == chars.Count)
		{
			setCorrection(word == wordCurrent);
		}
	}

	public void setCorrection(bool corr)
	{
		Color c = corr ? Color.green : Color.white;

		for(int i = 0; i < chars.Count; i ++)
		{
			UILabel l = chars[i].GetComponentInChildren<UILabel>();
			l.color   = c;

			if(!corr)
			{
				chars[i].slot = null;
			}
		}

		// A wrong or reset word empties the row so letters can be picked again; a right one keeps
		// them in place, coloured green.
		if(!corr)
		{
			wordCurrent = string.Empty;
			chars.Clear();
		}
	}
}
