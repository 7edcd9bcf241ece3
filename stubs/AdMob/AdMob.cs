// Stand-in for Prime31's AdMob plugin: interstitial requests and display, no ad network.
using System;
using UnityEngine;

namespace Prime31
{
    public static class AdMob
    {
        public static event Action receivedAdEvent;
        public static event Action<string> failedToReceiveAdEvent;
        public static event Action interstitialReceivedAdEvent;
        public static event Action<string> interstitialFailedToReceiveAdEvent;

        static string loadedUnitId;

        // Loads an interstitial (Android unit id, iOS unit id); it arrives at once.
        public static void requestInterstital(string androidUnitId, string iosUnitId)
        {
            loadedUnitId = androidUnitId;
            Debug.Log("AdMob: interstitial loaded (" + androidUnitId + ")");
            if (interstitialReceivedAdEvent != null) interstitialReceivedAdEvent();
        }

        // Shows the loaded interstitial once; without one nothing shows.
        public static void displayInterstital()
        {
            if (loadedUnitId == null)
            {
                Debug.Log("AdMob: no interstitial loaded, nothing shows");
                return;
            }
            Debug.Log("AdMob: interstitial shows (" + loadedUnitId + ")");
            loadedUnitId = null;
        }
    }
}
