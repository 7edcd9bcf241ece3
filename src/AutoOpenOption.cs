/*
 * Opens the options pop-up on start when the saved "OpenSett" preference is 1 (a missing key reads
 * as 0), then clears that flag. CloseOptions hides the Transparent sprite and closes the pop-up.
 */
using UnityEngine;

public class AutoOpenOption : MonoBehaviour 
{
	public GameObject	OptionsWindow;
	public GameObject	Transparent;
	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.GetInt("OpenSett") == 1)
		{
			OpenOptions();
			Transparent.GetComponent<UI2DSprite>().enabled = true;
			// Clearing the flag keeps the window from reopening on the next start.
			PlayerPrefs.SetInt("OpenSett", 0);
		}
	}
	
	public void OpenOptions () 
	{
		OptionsWindow.GetComponent<PopUpAnimationController>().TestButton(gameObject.transform);
	}
	
	public void CloseOptions () 
	{
		if (Transparent.GetComponent<UI2DSprite>().enabled == true)
		{
			Transparent.GetComponent<UI2DSprite>().enabled = false;
		}
		OptionsWindow.GetComponent<PopUpAnimationController>().CloseThisPopUp();
		OptionsWindow.GetComponent<PopUpAnimationController>().CloseWithAnimation();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
