using UnityEngine;

public class CompleteGameController : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		// At scene start, open the main pop-up only when FcData.GetPopUpComplete returns true.
		if (FcData.GetPopUpComplete())
		{
			PanelManager.instance.ActivatePanel(PanelsList.MainPopUp, true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
