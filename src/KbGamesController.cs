/*
 * Records in PlayerPrefs that the player came from mode selection, and opens a store page on
 * request.
 */
using UnityEngine;

public class KbGamesController : MonoBehaviour {

    void Start()
    {
        PlayerPrefs.SetInt("FromSelectMode", 1);
    }
    public void GoToStore()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }
}
