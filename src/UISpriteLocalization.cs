/*
 * Every frame it sets the texture to Rus when the language is Russian, and to Eng for any other
 * language.
 */
using UnityEngine;

public class UISpriteLocalization : MonoBehaviour {

    public Texture Rus;
    public Texture Eng;
    void OnEnable()
    {
    }

    void Update()
    {
        if(Localization.language == "Russian")
        {
            GetComponent<UITexture>().mainTexture = Rus;
        }
        else
        {
            GetComponent<UITexture>().mainTexture = Eng;
        }
    }
	
}
