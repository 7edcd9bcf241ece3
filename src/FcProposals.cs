/*
 * Builds the stack of sentence labels for the current theme part and steps it forward one sentence
 * at a time. Generate clears old children and creates one FcProposal per localized sentence, each
 * knowing which word to hide. Next shifts the nearby labels up by a quarter of the track, reveals
 * the word of the sentence just passed and advances FcData.current.wordID. Update keeps the
 * opened/total counter label current.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FcProposals : MonoBehaviour {

	public int wordsOpened;
	public GameObject prefabProposal;
	public UILabel labelCount;
	public string currentWord = string.Empty;

	public void Generate( )
	{
		FcData.current.wordID = 0;
		wordsOpened = 0;
		currentWord = FcData.current.word;
       
		for( int a=transform.childCount-1; a>=0; a--)
			Destroy(transform.GetChild(a).gameObject);

		for( int i=0; i<FcData.current.GetStringTextCount(); i++ ) {

			string tag = "GameText_"+FcData.current.themeID+"_part_"+FcData.current.partID+"_str_"+i;
			FcProposal back = CreateProposal( Localization.Get(tag), GetNumWord(Localization.Get(tag),Localization.Get(tag+"_word")) );

			// The first sentence starts centered and fully shown, and the second starts below it
			// at half alpha; later ones start at offset 0, transparent.
			if( i == 0 )
				back.offset = 0.5f;

			if( i == 1 )
				back.offset = 0.25f;

			back.offsetTo = back.offset;
                // Called immediately so each label is positioned and filled before the next frame.
                back.Update();
         }
	}

	private int GetNumWord( string text, string word )
	{
		string[] words = text.Split(" ".ToCharArray());
		// Only the first exact match counts; when none is found the error is logged and index 0 is
		// used.
		for( int i=0; i<words.Length; i++ )
		{
            if( words[i] == word)
				return i;
		}

		Debug.LogError( "Word not found in text");
		return 0;
	}

	public void Next()
	{
		// Trace with wordID 0: indexes 0 to 2 are touched. Child 0 moves from 0.5 to 0.75 and is
		// revealed, child 1 moves to the center, and child 2 moves to 0.25. When wordID is at the
		// last child, no shift is applied.
		for( int i=FcData.current.wordID-1; i<FcData.current.wordID+3; i++ )
		{
			if(i < 0 || i>= transform.childCount)
				continue;

			FcProposal tProposal = transform.GetChild(i).GetComponent<FcProposal>();
			tProposal.offsetTo += (FcData.current.wordID < transform.childCount-1)? 0.25f : 0;

			tProposal.visible = ( i < (FcData.current.wordID+1) );
		}

		FcData.current.wordID++;
		wordsOpened ++;
		currentWord = FcData.current.word;
	}

	private FcProposal CreateProposal( string _proposal, int _word )
	{
		FcProposal clone = (Instantiate( prefabProposal ) as GameObject).GetComponent<FcProposal>();
		clone.transform.parent = transform;
		clone.transform.localScale = Vector3.one;
		clone.transform.localPosition = Vector3.zero;

		clone.words = _proposal.Split(" ".ToCharArray());
		clone.word = _word;

		clone.offset = 0;
		clone.offsetTo = 0;

		return clone;
	}

	private void Update()
	{
		UpdateWordsCount();
	}

	private void UpdateWordsCount()
	{
		// A count of zero shows "?" as the total.
		string total = (FcData.current.GetStringTextCount() > 0)? FcData.current.GetStringTextCount().ToString() : "?";
		labelCount.text  = wordsOpened + "/" + total;
	}

}
