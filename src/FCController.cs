/*
 * Runs one letter-arranging round. setWord scatters the target word's letters over the first
 * tiles, a press moves a tile into the first free slot or back out, and Update waits one second
 * once every slot is filled. Tile i carries the word's i-th letter, so a tile is right in slot i
 * when its letter matches tile i's letter. A fully correct row sets _winShow; otherwise the wrong
 * tiles go back. _word maps each slot index to the tile occupying it.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode()]
public class FCController : MonoBehaviour 
{
	public UILabel    labelWelcome;
	public UILabel    labelWin;
	public UILabel    labelWord;
    public List<string> words;
    public List<FCCharNew> chars;
    public List<GameObject> slots;
    [HideInInspector]
    public int wordSelected; 
	private string[] _chars = new string[]
	{
		"A",
		"Б",
		"В",
		"Г",
		"Д",
		"Е",
		"Ё",
		"Ж",
		"З",
		"И",
		"Й",
		"К",
		"Л",
		"М",
		"Н",
		"О",
		"П",
		"Р",
		"С",
		"Т",
		"У",
		"Ф",
		"Х",
		"Ц",
		"Ч",
		"Ш",
		"Щ",
		"Ъ",
		"Ы",
		"Ь",
		"Э",
		"Ю",
		"Я"
	};
	private FCCharNew[] _word;
	private int         _currents;
	private int         _selected;
	private float       _winTime;
	private bool        _winShow;

	/// <summary>
	/// Returns the letter's index in _chars padded to three digits, so the sixth letter gives "005"
	/// and the thirteenth "012"; letters not in the table fall back to "000".
	/// </summary>
	public string getSpriteName(string chr)
	{
		for(int i = 0; i < _chars.Length; i ++)
			if(_chars[i] == chr)
				return i > 9 ? "0" + i : "00" + i;

		return "000";
	}

	public void setWord(int wordID)
	{
        wordSelected = wordID;
		string word = words[wordID];
	

		// Tiles, slots and the 20-entry _word share index i, so slots needs at least as many
		// entries as chars, and chars can hold at most 20.
		for(int i = 0; i < chars.Count; i ++)
		{
			_word[i] = null;
			chars[i].slot = null;

			chars[i].gameObject.SetActive(i < word.Length);
			slots[i].gameObject.SetActive(i < word.Length);

			if(chars[i].gameObject.activeSelf)
			{
				string chr    = word.Substring(i, 1);
				chars[i].position = getRandom();
				chars[i].GetComponent<UILabel>().color = new Color(1, 1, 1, 0.5f);
				// The tile starts at one random point and eases toward another, which becomes its
				// home.
				chars[i].setChar(chr, getSpriteName(chr), getRandom());
			}
		}

		_currents = 0;
		_selected = 0;
		_winTime  = 0;
		_winShow  = false;
	}
	
	void Start()
    {
		// _word must exist before setWord writes to it.
		_word = new FCCharNew[20];

		for(int i = 0; i < _word.Length; i ++)
			_word[i] = null;
		
		setWord(0);
	}

	void Update()
    {
		if(_selected == words[wordSelected].Length)
			_winTime += Time.deltaTime;
		else
			_winTime = 0;

		// Fires once per word, because _winShow stays set until setWord clears it; a full but
		// partly wrong row instead returns its wrong tiles after the same one-second wait.
		if(_currents == words[wordSelected].Length && !_winShow && _winTime > 1)
		{
			_winShow = true;
		}
		else if(_selected == words[wordSelected].Length && _winTime > 1)
		{
			UnselectRed();
		}
	}

	public void OnCharPress(GameObject go)
	{
		FCCharNew fcChar = go.GetComponent<FCCharNew>();
		
		int i = 0;
		
		if(fcChar.slot == null)
		{
			i               = charIndex(null);
			fcChar.slot     = slots[i].transform;
			_word[i]        = fcChar;
			fcChar.current  = chars[i].currentChar == fcChar.currentChar;
			_currents      += fcChar.current ? 1 : 0;
			_selected ++;

			fcChar.GetComponent<UILabel>().color = fcChar.current ? new Color(0, 0.5f, 0) : new Color(0.8f, 0, 0);
		}
		else
		{
			_currents -= fcChar.current ? 1 : 0;
			_selected --;

			i                     = charIndex(fcChar);
			fcChar.slot           = null;
			_word[charIndex(fcChar)] = null;

			fcChar.GetComponent<UILabel>().color = new Color(1, 1, 1, 0.5f);
			fcChar.position = getRandom();
		}
	}

	private int charIndex(FCCharNew chr)
	{
		for(int i = 0; i < _word.Length; i ++)
			if(_word[i] == chr)
				return i;

		return 0;
	}

	private Vector3 getRandom()
	{
		Vector3 pos = new Vector3();
		// x spans -600 to 400 and y spans -300 to 300.
		pos.x       = 1000 * (UnityEngine.Random.value - 0.5f) - 100;
		pos.y       = 600  * (UnityEngine.Random.value - 0.5f);

		return pos;
	}

    public void OnPopUpOpen()
    {
    }

    public void OnPopUpClose()
    {
        setWord(wordSelected == words.Count - 1 ? 0 : wordSelected + 1);
	}

	public void UnselectRed()
	{
		for(int i = 0; i < _word.Length; i ++)
		{
			if(chars[i].slot != null && chars[i].current == false)
			{
				_selected --;
				chars[i].slot = null;
				_word[charIndex(chars[i])] = null;
				
				chars[i].GetComponent<UILabel>().color = new Color(1, 1, 1, 0.7f);
				chars[i].position = getRandom();
			}
		}
	}
}
