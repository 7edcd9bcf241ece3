// Stand-in for the GAF runtime's assets: a placeholder animation (frames, rate, objects, texture names) and texture resources.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GAFInternal.Assets
{
    [Serializable]
    public class GAFAnimationAssetInternal : ScriptableObject
    {
        public uint frameCount = 1;
        public float frameRate = 30f;
        public int objectsCount = 1;
        public List<string> textures = new List<string>();      // texture resource names
    }

    [Serializable]
    public class GAFTexturesResourceInternal : ScriptableObject
    {
    }
}

namespace GAFInternal.Utils
{
    public static class GAFUtils
    {
        public static void Assert(bool condition, string message)
        {
            if (!condition) Debug.LogError(message);
        }
    }
}

namespace GAFInternal.Geom { }

namespace GAF.Events { }
