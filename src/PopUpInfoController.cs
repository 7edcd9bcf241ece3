/*
 * Shows an info popup for the current mode when the scene starts, at most three times per mode. A
 * view only counts while the FromSelectMode flag is 1. Show counts are kept in PlayerPrefs.
 * Closing the popup asks the tutorial controller to play the select scene, then hides the popup.
 */
using UnityEngine;

public class PopUpInfoController : MonoBehaviour
{
    public GameObject Easy;
    public GameObject Hard;
    public GameObject Ex;

    // Use this for initialization
    void Start()
    {
        if (CheckShowThisPopUp())
        {
            EnablePopUp();
        }
    }

    public void ClosePopUp()
    {
        TutorialController._instance.PlaySelectScene();
        DisablePopUp();
    }

    void EnablePopUp()
    {
        if (FcData.mode == FcData.Mode.easy)
        {
            Easy.SetActive(true);
            // Each show raises this mode's counter, which CheckShowThisPopUp compares against 3.
            PlayerPrefs.SetInt("ShowInfoPopUpEasy", PlayerPrefs.GetInt("ShowInfoPopUpEasy") + 1);
        }
        else if (FcData.mode == FcData.Mode.hard)
        {
            Hard.SetActive(true);
            PlayerPrefs.SetInt("ShowInfoPopUpHard", PlayerPrefs.GetInt("ShowInfoPopUpHard") + 1);
        }
        else if (FcData.mode == FcData.Mode.tournament)
        {
            Ex.SetActive(true);
            PlayerPrefs.SetInt("ShowInfoPopUpTour", PlayerPrefs.GetInt("ShowInfoPopUpTour") + 1);
        }
    }

    void DisablePopUp()
    {
        if (FcData.mode == FcData.Mode.easy)
        {
            Easy.SetActive(false);
        }
        else if (FcData.mode == FcData.Mode.hard)
        {
            Hard.SetActive(false);
        }
        else if (FcData.mode == FcData.Mode.tournament)
        {
            Ex.SetActive(false);
        }
    }

    /// <summary>
    /// GetInt returns 0 for keys that were never set, so a new player sees the popup. When the
    /// counter goes from 2 to 3, the popup never shows again in that mode. The flag is reset only
    /// when the popup is about to show, so it stays 1 once a mode has used up its three views.
    /// </summary>
    bool CheckShowThisPopUp()
    {
        if (FcData.mode == FcData.Mode.easy)
        {
            if (PlayerPrefs.GetInt("ShowInfoPopUpEasy") < 3 && PlayerPrefs.GetInt("FromSelectMode") == 1)
            {
                PlayerPrefs.SetInt("FromSelectMode", 0);
                return true;
            }
            else return false;
        }
        else if (FcData.mode == FcData.Mode.hard)
        {
            if (PlayerPrefs.GetInt("ShowInfoPopUpHard") < 3 && PlayerPrefs.GetInt("FromSelectMode") == 1)
            {
                PlayerPrefs.SetInt("FromSelectMode", 0);
                return true;
            }
            else return false;
        }
        else if (FcData.mode == FcData.Mode.tournament)
        {
            if (PlayerPrefs.GetInt("ShowInfoPopUpTour") < 3 && PlayerPrefs.GetInt("FromSelectMode") == 1)
            {
                PlayerPrefs.SetInt("FromSelectMode", 0);
                return true;
            }
            else return false;
        }
        // Any mode other than easy, hard or tournament never shows a popup.
        return false;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
