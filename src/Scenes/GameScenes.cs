/*
 * Maps every scene name to the code that builds it, so loading a name runs its builder, and
 * registers a silent sound resource for every name the game plays. Program calls RegisterAll once
 * and then loads First, the preloader. The voice clip names come from localization keys looked up
 * in both English and Russian, so a clip exists for either language.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes by the names the game loads, each built in code by its builder.
/// </summary>
public static class GameScenes
{
    public const string First = "Scene Preloader";

    /// <summary>
    /// Must run before the first LoadScene, as Program calls it.
    /// </summary>
    public static void RegisterAll()
    {
        EngineHost.RegisterScene("Scene Select", SceneSelect.Build);
        EngineHost.RegisterScene("Scene Shop", SceneShop.Build);
        EngineHost.RegisterScene("Scene Preloader", ScenePreloader.Build);
        EngineHost.RegisterScene("Scene Select Mode", SceneSelectMode.Build);
        EngineHost.RegisterScene("Scene Game", SceneGame.Build);
        EngineHost.RegisterScene("Main", SceneMain.Build);
        EngineHost.RegisterScene("GAF Demo", SceneGafDemo.Build);
        EngineHost.RegisterScene("DOTween Basics", SceneDOTweenBasics.Build);
        EngineHost.RegisterScene("DOTween Sequences", SceneDOTweenSequences.Build);
        EngineHost.RegisterScene("Scene Tutorial", SceneTutorial.Build);
        EngineHost.RegisterScene("Letters Prototype", SceneLettersPrototype.Build);
        EngineHost.RegisterScene("Word Prototype", SceneWordPrototype.Build);
        EngineHost.RegisterScene("Finder", SceneFinder.Build);
        // Silent SFX clips by every name the code plays: fixed ones, then the voices in both languages.
        List<string> sfx = new List<string> { "OpenDoor", "CloseDoor", "Stamp_sound", "Water", "Excellent", "Great", "WellDone", "Fanfare" };
        // The current language is saved here and restored after the loop, so looking up both
        // languages' voice names leaves the player's language as it was.
        string language = Localization.language;
        foreach (string lang in new[] { "English", "Russian" })
        {
            Localization.language = lang;
            foreach (string key in new[] { "ChoiseSound", "JustFindSound", "WhenYouFindSound", "HelloSound" })
                sfx.Add(Localization.Get(key));
        }
        Localization.language = language;
        // Each clip is registered under Sounds/SFX/ plus its name, e.g. Sounds/SFX/Fanfare.
        foreach (string name in sfx)
            EngineHost.RegisterResource("Sounds/SFX/" + name, new AudioClip(name, 1f));
    }
}
