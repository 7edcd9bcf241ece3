/*
 * Pressing it makes the linked FCWord turn its labels white and release every placed letter.
 */
using UnityEngine;

public class FCReset : MonoBehaviour 
{
	public FCWord word;

	void Start()
	{ 
		UIEventListener.Get(gameObject).onPress += OnMyPress;
	}

	void OnMyPress(GameObject go, bool press)
	{
		if(word && press)
		{
			word.setCorrection(false);
		}
	}
}
