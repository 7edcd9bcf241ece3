/*
 * Finds the door animation on Start and, when asked, closes the doors and then loads the mode
 * selection scene.
 */
using UnityEngine;

public class FcSelectTheme : MonoBehaviour {

	private FixiAnimationManager DoorAnimation;

	private void Start()
	{
	    DoorAnimation = GameObject.Find("AnimationPanel").GetComponent<FixiAnimationManager>();
	}

	public void GoSelectMode()
	{
		DoorAnimation.CloseDoors(
			()=> {
				StartCoroutine(PanelManager.instance.LoadSceneAsync("Scene Select Mode"));
				},()=>{
				Debug.Log("no");
			});
	}

	public void GoSelectModeAndOpenSettings()
	{
		// Stores a persistent flag under "OpenSett" before starting the same transition.
		PlayerPrefs.SetInt("OpenSett",1);
		GoSelectMode();
	}

}
