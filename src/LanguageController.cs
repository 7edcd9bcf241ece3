/*
 * On Awake it caps the frame rate at 40 and picks the UI language. A Russian system language
 * forces Russian on the first launch, which is marked by Load1. Otherwise the stored choice is
 * reapplied, and if none is stored, English is saved as the default.
 */
using UnityEngine;

public class LanguageController : MonoBehaviour {

    void Awake()
    {
        Application.targetFrameRate = 40;
        if(Application.systemLanguage == SystemLanguage.Russian && PlayerPrefs.GetInt("Load1") == 0)
        {
            PlayerPrefs.SetInt("Load1", 1);
            Localization.language = "Russian";
            PlayerPrefs.SetString("Language", "Russian");
        }
        else
            if(PlayerPrefs.GetString("Language") == "Russian")
            {
                Localization.language = "Russian";
            }
            else
                if(PlayerPrefs.GetString("Language") == "English")
                {
                    Localization.language = "English";
                }
                else
                {
                    PlayerPrefs.SetInt("Load1", 1);
                    PlayerPrefs.SetString("Language", "English");
                    Localization.language = "English";
                }

    }
}
