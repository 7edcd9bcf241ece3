/*
 * Relays popup open and close to FCController; closing moves to the next word.
 */
using UnityEngine;

public class FCPanel : MonoBehaviour 
{
	public FCController chars;
	
	public void CutsomDeActivate()
	{
		chars.OnPopUpClose();
	}

	public void CutsomActivate()
	{
		chars.OnPopUpOpen();
	}
}
