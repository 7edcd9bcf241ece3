// Stand-in for Unity Ads (UnityEngine.Advertisements): videos that play for a few seconds of game time.
using System;
using System.Collections;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public const float VideoLength = 5f;

        static bool initialized;
        static AdPlayer player;

        /// <summary>
        /// This is always true here, whereas Unity Ads reports support only on the platforms it
        /// runs on.
        /// </summary>
        public static bool isSupported { get { return true; } }

        public static void Initialize(string appId, bool testMode = false)
        {
            initialized = true;
            Debug.Log("UnityAds: initialized (" + appId + ")");
        }

        public static bool IsReady(string zoneId = null)
        {
            return initialized && !isShowing;
        }

        static bool isShowing { get { return player != null && player.playing; } }

        public static void Show(string zoneId = null, ShowOptions options = null)
        {
            Action<ShowResult> callback = options == null ? null : options.resultCallback;
            if (!IsReady(zoneId))
            {
                Debug.Log("UnityAds: no video to show");
                if (callback != null) callback(ShowResult.Failed);
                return;
            }
            if (player == null)
            {
                var go = new GameObject("UnityAdsPlayer");
                Object.DontDestroyOnLoad(go);
                player = go.AddComponent<AdPlayer>();
            }
            Debug.Log("UnityAds: video shows (" + (zoneId ?? "defaultZone") + ")");
            player.playing = true;
            player.StartCoroutine(player.Play(callback));
        }
    }

    // Hidden host that times the video in game time.
    internal class AdPlayer : MonoBehaviour
    {
        internal bool playing;

        internal IEnumerator Play(Action<ShowResult> callback)
        {
            // Every video that starts here ends as Finished after a fixed time in game time, never
            // as Skipped.
            yield return new WaitForSeconds(Advertisement.VideoLength);
            playing = false;
            Debug.Log("UnityAds: video finished");
            if (callback != null) callback(ShowResult.Finished);
        }
    }
}
