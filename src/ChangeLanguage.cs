/*
 * Toggles the game between Russian and English from a settings button and shows the current choice
 * on a child label. The choice is kept in PlayerPrefs under "Language". Start reapplies it to
 * Localization, Update repaints the label every frame, and OnClick flips it, hides the Transparent
 * sprite and logs the new language as a settings event.
 */
using UnityEngine;

public class ChangeLanguage : MonoBehaviour {

    public GameObject Transparent;
	// Use this for initialization
	void Start () {
        // If the stored value is neither name, Start changes nothing, and Update still shows
        // English.
        if (PlayerPrefs.GetString("Language") == "Russian")
        {
            ToRussian();
        }
        if (PlayerPrefs.GetString("Language") == "English")
        {
            ToEnglish();
        }
	}

    void ToRussian()
    {
        Localization.language = "Russian";
        PlayerPrefs.SetString("Language", "Russian");
        GetComponentInChildren<UILabel>().text = "Русский";
    }

    void ToEnglish()
    {
        PlayerPrefs.SetString("Language", "English");
        Localization.language = "English";
        GetComponentInChildren<UILabel>().text = "English";
    }
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetString("Language") == "Russian")
        {
            GetComponentInChildren<UILabel>().text = "Русский";
        }
        else
        {
            GetComponentInChildren<UILabel>().text = "English";
        }
	}

    public void OnClick()
    {
        // The sprite is turned off on the first click and nothing here turns it back on.
        if (Transparent.GetComponent<UI2DSprite>().enabled)
        {
            Transparent.GetComponent<UI2DSprite>().enabled = false;
        }
        if (PlayerPrefs.GetString("Language") == "Russian")
        {
            FlurryWrapperController.Instance.logEvent("settings", new System.Collections.Generic.Dictionary<string, string>() { { "language", "eng" } });
            ToEnglish();
        }
        else {
            FlurryWrapperController.Instance.logEvent("settings", new System.Collections.Generic.Dictionary<string, string>() { { "language", "rus" } });
            ToRussian();
        }

    }
}
