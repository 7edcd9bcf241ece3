/*
 * Plays random music while both plaing and the sound setting are on. A change in either stops the
 * track, and whenever nothing is playing a new random clip starts. Start mutes SoundManager to
 * match the setting.
 */
using UnityEngine;

public class FcMusic : MonoBehaviour
{
    public AudioClip[] musics;
    public bool plaing;
    private bool plaing_;

    void Start()
    {
        if (!FcData.soundEnable)
        {
            SoundManager.Mute(true);
        }
        else
        {
            SoundManager.Mute(false);
        }
        
    }

    void Update()
    {
        bool _plaing = plaing && FcData.soundEnable;

        if (plaing_ != _plaing)
        {
            plaing_ = _plaing;
            audio.Stop();
        }

        if (plaing_ && !audio.isPlaying)
        {        
            audio.clip = musics[Random.Range(0, musics.Length)];
            audio.Play();
        }
    }
}
