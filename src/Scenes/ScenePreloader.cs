using UnityEngine;

// "Scene Preloader", the first scene: language, ads, billing and sound managers, then "Scene Select".
public static class ScenePreloader
{
    public static void Build()
    {
        SceneKit.Add<LanguageController>("LanguageController");
        SceneKit.Add<FcAdvertising>("Advertising");
        SoundAndVoiceManager voices = SceneKit.Add<SoundAndVoiceManager>("SoundAndVoiceManager");
        voices.promotions = new[] { "Excellent", "Great", "WellDone" };
        voices.fanfare = "Fanfare";
        SceneKit.Add<SoundManager>("SoundManager");
        SceneKit.Add<FcAdMob>("AdMob");
        SceneKit.Doors();
        SceneKit.Panels();
        SceneKit.Add<FcPreloader>("Preloader");
    }
}
