/*
 * Plays tutorial voice prompts through SoundManager while the Tutorial flag in PlayerPrefs is 0,
 * and exposes the latest instance as _instance. PlaySelectScene plays the choice prompt.
 * PlayGameScene starts, at most once per instance, a sequence that plays a find prompt and then a
 * second prompt 25 seconds later. Update resets the music cap and the effect volume every frame.
 */
using UnityEngine;
using System.Collections;

public class TutorialController : MonoBehaviour {


    public static TutorialController _instance { get; private set;}
    bool once;
    void Awake()
    {
        _instance = this;
    }

    public void PlayTutorialScene()
    {

    }
    public void PlaySelectScene() //Меню выбора
    {
       if (PlayerPrefs.GetInt("Tutorial") == 0)
       {
           SoundManager.StopSFX();
             // Sound names come from Localization, so each language plays its own clip.
             SoundManager.PlaySFX(Localization.Get("ChoiseSound"));
       }
    }

    public void PlayGameScene()
    {
        if (PlayerPrefs.GetInt("Tutorial") == 0 && !once)
        {
            StartCoroutine(Scene2TutorialVoice());
            once = true;
        }
    }

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        SoundManager.Instance.maxMusicVolume = 0.1f;
        SoundManager.Instance.volumeSFX = 0.4f;
        SoundManager.SetVolumeSFX(SoundManager.Instance.volumeSFX);
    }

    IEnumerator Scene2TutorialVoice()
    {
         SoundManager.StopSFX();            
        Debug.Log("Music" + SoundManager.GetVolumeMusic());
        Debug.Log("SFX" + SoundManager.GetVolumeSFX());
         SoundManager.PlaySFX(Localization.Get("JustFindSound"));
                     yield return new WaitForSeconds(25);
            SoundManager.PlaySFX(Localization.Get("WhenYouFindSound"));
            yield return new WaitForSeconds(5);
            yield break;
    }
}
