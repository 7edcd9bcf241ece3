/*
 * Animates one sentence label along a vertical track. offset eases toward offsetTo, and its value
 * sets the label's height, scale and alpha. The word at index word is drawn as a colored blank or
 * revealed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FcProposal : MonoBehaviour {

	public string[] words;
	public int word;
	[Range(0f, 1f)]
	public float offset;
	[Range(0f, 1f)]
	public float offsetTo;

	public bool visible;
	public UILabel label;

	public void Update () {
		// Each frame closes 20% of the remaining gap and snaps exactly to offsetTo once within
		// 0.01.
		float target = offsetTo - offset;
		if( Mathf.Abs(target) > 0.01f )
			offset += 0.2f * target;
		else
		if(offset != offsetTo)
			offset = offsetTo;

		string proposal = string.Empty; 
		for( int i=0; i<words.Length; i++ )
		{
			proposal += (i==word)? GetEmptyWord( words[i] ) : words[i];
			proposal += " ";
		}

		float en = 0.25f;
		float ex = 0.5f;
		 
		offset = Mathf.Clamp01(offset);
		float tAlpha = 0;
		float tScale = 0;
		// Alpha rises linearly to 1 at offset 0.5 and falls back to 0 at 1: offset 0.25 gives 0.5,
		// 0.5 gives 1, and 0.75 gives 0.5.
		if(offset <= en)
			tAlpha = (offset) / ex;

		else if(offset > en && offset <= 0.5f)
			tAlpha = 0.5f + (offset - en) / ex;

		else if(offset > 0.5f && offset <= 0.75f)
			tAlpha = 1 - (offset - ex) / ex;

		else if(offset > 0.75f && offset <= 1)
			tAlpha = ex - (offset - 0.75f) / ex;

		else tAlpha = 0;

		if(offset <= 0.5f)
			tScale = Mathf.Clamp01((offset) / 0.5f);
		else if(offset > 0.5f)
			tScale = Mathf.Clamp01((1f - offset) / 0.5f);

		label.alpha = tAlpha;
		label.text = proposal;
		// Offset 0.5 sits at y 0 with scale 1; offsets 0.25 and 0.75 sit at y -70 and +70 with
		// scale 0.9.
		transform.localPosition = Vector3.up * (280f*(offset-0.5f));
		transform.localScale = Vector3.one*(0.8f+0.2f*tScale);
	}

	private string GetEmptyWord( string _word )
	{
		// Visible words are wrapped in green color markup. Hidden words become one dash per
		// character in red, so the blank keeps the word's length.
		string emptyWord = (visible)? "[66FF66]" : "[FF6666]";
		if(!visible)
		for(int i=0; i<_word.Length; i++)
			emptyWord += "-";
		 else
			emptyWord += _word;
		return emptyWord+"[-]";
	}

}
