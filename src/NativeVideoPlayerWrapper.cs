/*
 * Plays a YouTube video by id through an Android Java plugin. In the editor it only logs a
 * message.
 */
using UnityEngine;

public static class NativeVideoPlayerWrapper
{
    const string PLUGIN_CLASS_NAME = "ru.elnovia.youtubeplayerplugin.activities.YouTubeEntryPoint";
    const string UNITY_CLASS_NAME = "com.unity3d.player.UnityPlayer";
    
    public static void PlayYouTubeVideo(string videoId)
    {
        if (Application.isEditor)
        {
            Debug.Log("Play YouTube video stub");
        }
        else
        {
        using (AndroidJavaClass pluginClass = new AndroidJavaClass(PLUGIN_CLASS_NAME))
        {
            using (AndroidJavaClass unityClass = new AndroidJavaClass(UNITY_CLASS_NAME))
            {
                // The plugin's static playVideo receives the current Unity activity, the literal
                // "1" and the video id. The using blocks dispose the Java references afterwards.
                using (AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    pluginClass.CallStatic("playVideo", activity, "1", videoId);
                }
            }
        }
        }
    }
}
