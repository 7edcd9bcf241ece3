// Stand-in for the SoundManagerPro asset: SoundManager plays SFX by name in game time and logs each one.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    class Playing
    {
        public string name;
        public float time, delay, length;
        public bool loop, started;
        public Action done;
    }

    static SoundManager instance;
    public float maxMusicVolume = 1f;
    public float volumeSFX = 1f;
    bool muted;
    readonly List<Playing> playing = new List<Playing>();

    // Kept across loads; created on first use when no scene holds one.
    public static SoundManager Instance
    {
        get
        {
            if (!instance)
                new GameObject("SoundManager").AddComponent<SoundManager>();
            return instance;
        }
    }

    void Awake()
    {
        if (instance && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public static void PlaySFX(string name, bool loop = false, float delay = 0f, float volume = 1f, float pitch = 1f,
        Vector3 location = default(Vector3), Action runOnEndFunction = null)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/SFX/" + name);
        if (clip == null)
        {
            Debug.Log("sound missing: " + name);
            return;
        }
        Playing p = new Playing { name = name, delay = delay, length = clip.length / pitch, loop = loop, done = runOnEndFunction };
        Instance.playing.Add(p);
        if (delay <= 0f)
            instance.Begin(p);
    }

    void Begin(Playing p)
    {
        p.started = true;
        if (!muted)
            Debug.Log("sound: " + p.name);
    }

    void Update()
    {
        foreach (Playing p in playing.ToArray())
        {
            p.time += Time.deltaTime;
            if (!p.started && p.time >= p.delay)
                Begin(p);
            if (p.time < p.delay + p.length)
                continue;
            if (p.loop)
            {
                p.time -= p.length;
                continue;
            }
            playing.Remove(p);
            if (p.done != null)
                p.done();
        }
    }

    // Stops every sound; their callbacks do not run.
    public static void StopSFX()
    {
        Instance.playing.Clear();
    }

    // Muted sounds still run their length silently, so their callbacks still come.
    public static void Mute(bool toggle)
    {
        Instance.muted = toggle;
    }

    // No music clips here: nothing follows from the flag.
    public static void SetIgnoreLevelLoad(bool ignore)
    {
    }

    public static void SetVolumeSFX(float volume)
    {
        Instance.volumeSFX = volume;
    }

    public static float GetVolumeSFX()
    {
        return Instance.muted ? 0f : Instance.volumeSFX;
    }

    public static float GetVolumeMusic()
    {
        return Instance.muted ? 0f : Instance.maxMusicVolume;
    }
}
