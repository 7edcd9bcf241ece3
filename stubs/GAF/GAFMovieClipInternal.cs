// Stand-in for the GAF runtime's players: a movie clip that steps through its asset's frames in game time.
using System;
using System.Collections.Generic;
using UnityEngine;
using GAFInternal.Assets;
using GAFInternal.Objects;
using GAFInternal.Utils;

namespace GAFInternal.Core
{
    [Serializable]
    public class GAFAnimationPlayerSettings
    {
        public bool looped;
        public bool playAutomatically;
    }

    // Names a loader for texture resources: a method on a target object, or a static method of a named type.
    [Serializable]
    public class GAFCustomResourceDelegate
    {
        public static Func<object, string, Func<string, GAFTexturesResourceInternal>> DelegateCreator;
        public static Func<string, string, Func<string, GAFTexturesResourceInternal>> StaticDelegateCreator;

        public UnityEngine.Object target;
        public string targetType;
        public string method = "getResource";

        public bool isSet { get { return target != null || !string.IsNullOrEmpty(targetType); } }

        public GAFTexturesResourceInternal load(string resourceName)
        {
            var loader = target != null ? DelegateCreator(target, method) : StaticDelegateCreator(targetType, method);
            return loader(resourceName);
        }
    }

    public class GAFMovieClipInternal<TManager> : MonoBehaviour where TManager : GAFObjectsManagerBase
    {
        public GAFAnimationAssetInternal asset;
        public GAFAnimationPlayerSettings settings = new GAFAnimationPlayerSettings();
        public GAFCustomResourceDelegate customResourceDelegate = new GAFCustomResourceDelegate();   // unset: textures come from Resources
        public readonly List<GAFTexturesResourceInternal> resources = new List<GAFTexturesResourceInternal>();

        bool m_Loaded, m_Playing;
        uint m_First = 1, m_Last = 1, m_Frame = 1;
        float m_Elapsed;

        public uint currentFrameNumber { get { return m_Frame; } }
        public uint getFramesCount() { return asset.frameCount; }
        public bool isPlaying() { return m_Playing; }

        protected void Start()
        {
            if (!m_Loaded) reload();
            if (settings.playAutomatically) play();
        }

        public virtual void reload()
        {
            resources.Clear();
            foreach (var resourceName in asset.textures)
            {
                var res = customResourceDelegate.isSet
                    ? customResourceDelegate.load(resourceName)
                    : Resources.Load(resourceName) as GAFTexturesResourceInternal;
                GAFUtils.Assert(res != null, "[GAF] texture resource not found: " + resourceName);
                if (res != null) resources.Add(res);
            }
            var manager = GetComponent<TManager>();
            manager.asset = asset;
            manager.reload();
            m_First = 1;
            m_Last = asset.frameCount;
            m_Frame = 1;
            m_Elapsed = 0;
            m_Loaded = true;
        }

        // Replays from the first frame when a non-looped clip already stands at its end.
        public void play()
        {
            if (!m_Loaded) reload();
            if (!settings.looped && m_Frame >= m_Last) m_Frame = m_First;
            m_Playing = true;
        }

        public void stop()
        {
            m_Playing = false;
        }

        public void gotoAndPlay(uint frame)
        {
            goTo(frame);
            m_Playing = true;
        }

        void goTo(uint frame)
        {
            if (!m_Loaded) reload();
            m_Frame = Math.Clamp(frame, m_First, m_Last);
            m_Elapsed = 0;
        }

        protected void Update()
        {
            if (!m_Playing) return;
            float frameTime = 1f / asset.frameRate;
            m_Elapsed += Time.deltaTime;
            while (m_Playing && m_Elapsed >= frameTime)
            {
                m_Elapsed -= frameTime;
                if (m_Frame < m_Last) m_Frame++;
                else if (settings.looped) m_Frame = m_First;
                else m_Playing = false;
            }
        }
    }

    // Played here like a movie clip.
    public class GAFAnimatorInternal<TManager> : GAFMovieClipInternal<TManager> where TManager : GAFObjectsManagerBase
    {
    }
}
