/*
 * Drives the preloader and mode-selection scenes with taps and drags. It reads the outcome from
 * statics, PlayerPrefs, labels and the log lines the stubbed services write. Some values are
 * process-wide: the UI culture, Localization.language and FcData.mode. Any test that changes one
 * of them puts it back, either in finally or in Dispose.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// "Scene Preloader" (language, ads, billing) and "Scene Select Mode" (mode carousel, settings), played through their scenes.
public class MenuTests : System.IDisposable
{
    // The modes test picks a mode: leave the default for the other tests.
    public void Dispose() { FcData.mode = FcData.Mode.easy; }

    static bool Shown(string name) { return TestKit.Find(name) != null; }

    [Fact]
    public void Launch_LanguageFromSystemThenSavedChoice_AdsAndBillingStart_SelectOpens()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // ru-RU makes the stubbed Application.systemLanguage report Russian. With no language
        // stored yet, the preloader adopts it and saves it.
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        try
        {
            TestKit.Start("Scene Preloader");
            Assert.Equal("Russian", Localization.language);
            Assert.Equal("Russian", PlayerPrefs.GetString("Language"));
            Assert.Contains("UnityAds: initialized (UNITY_ADS_GAME_ID)", TestKit.Log);
            Assert.True(FcAdvertising.instance.IsInitialised && FJTadishController.InicializedSuccesfully);
            Assert.Equal("Scene Select", Application.loadedLevelName);

            // A later launch keeps the saved choice over the system language.
            PlayerPrefs.SetString("Language", "English");
            // Loading the preloader again with English saved shows that the saved choice wins over
            // the Russian culture, which is still set.
            EngineHost.LoadScene("Scene Preloader");
            EngineHost.Step(TestKit.Frame);
            Assert.Equal("English", Localization.language);
            Assert.Equal("Scene Select", Application.loadedLevelName);
            TestKit.NoErrors();
        }
        finally
        {
            // Both values are process-wide, so they are restored even when an assertion fails.
            CultureInfo.CurrentUICulture = culture;
            Localization.language = "English";
        }
    }

    [Fact]
    public void Modes_ButtonsAndDragTurnCarousel_TappedModeLoadsSelect_ShopAndTutorialLoadTheirs()
    {
        TestKit.Start("Scene Select Mode");
        TestKit.Tap("Right");
        TestKit.Wait(1);
        Assert.Contains(Localization.Get("ModeTournament"), TestKit.Labels());
        // A drag of −300 on Hard's handle turns Hard to the front.
        UICamera.Drag(TestKit.Find("Hard drag"), -300);
        TestKit.Wait(1);
        Assert.Contains(Localization.Get("ModeHard"), TestKit.Labels());
        Assert.False(Shown("Easy mode"));   // only the front mode takes taps

        TestKit.Tap("Hard mode");
        TestKit.Wait(2);
        Assert.Equal(FcData.Mode.hard, FcData.mode);
        // Flurry's event gives medium for FcData.Mode.hard.
        Assert.Contains("Flurry: mode selected {mode=medium}", TestKit.Log);
        Assert.Contains("sound: CloseDoor", TestKit.Log);
        Assert.Equal("Scene Select", Application.loadedLevelName);
        TestKit.NoErrors();

        TestKit.Start("Scene Select Mode");   // Easy in front, its Tournament button tapped
        TestKit.Tap("Tournament");
        TestKit.Wait(2);
        Assert.Equal((FcData.Mode.tournament, "Scene Select"), (FcData.mode, Application.loadedLevelName));

        foreach (string name in new[] { "Shop", "Tutorial" })
        {
            TestKit.Start("Scene Select Mode");
            TestKit.Tap(name);
            TestKit.Wait(2);
            Assert.Equal("Scene " + name, Application.loadedLevelName);
        }

        TestKit.Start("Scene Select Mode");   // a press during a turn settles on the nearest mode
        TestKit.Tap("Right");
        UICamera.Drag(TestKit.Find("Easy drag"), 0);
        TestKit.Wait(1);
        CarouselController carousel = GameObject.Find("Carousel").GetComponent<CarouselController>();
        // With three modes each step is 120°. Wherever the press stopped the turn, the angle
        // settles on −120 times the front index, checked to three decimal places.
        Assert.Equal(-120f * carousel.GetCurrentCarElemIndex(), carousel.rotateAngle, 3);
    }

    [Fact]
    public void Settings_TogglesKept_LanguageRelabels_WindowsAndLinksOpen_CloseAnimates()
    {
        TestKit.Start("Scene Select Mode");
        TestKit.Tap("Settings");
        TestKit.Wait(0.5f);
        TestKit.Tap("Sound");
        TestKit.Tap("Tips");
        // Both toggles start on, so one tap each turns them off.
        Assert.False(FcData.soundEnable || FcData.EnableTips);   // kept in PlayerPrefs
        FcPopUp popup = GameObject.Find("Options").GetComponent<FcPopUp>();
        // Once tips are off, the tips button shows the sound-off sprite.
        Assert.Equal(popup.DisableSoundSprite, popup.ButtonTipsSprite.sprite2D);
        Assert.Equal(0f, SoundManager.GetVolumeSFX());

        TestKit.Tap("Language");
        Assert.Equal("Russian", PlayerPrefs.GetString("Language"));
        // Switching language saves Russian and relabels in place: the mode name, the tips state
        // and the language button all change.
        Assert.Equal(new[] { "Лёгкий", "", "Выкл", "Русский" }, TestKit.Labels());
        Assert.Equal("LogoRus", GameObject.Find("Logo").GetComponent<UITexture>().mainTexture.name);
        // Set back so that later checks and tests read English labels.
        Localization.language = "English";

        foreach (string name in new[] { "Letter", "Rate", "Facebook", "Vk" })
            TestKit.Tap(name);
        // Substring(9) drops the "OpenURL: " prefix, and the split keeps the part before any
        // percent-encoded text. The four links are then compared in tap order.
        Assert.Equal(new[] { "mailto:support@studio.example?subject=", gConstants.AppURL, "https://social.example/studiogames", "http://vk.example/studio" },
            TestKit.Log.Where(l => l.StartsWith("OpenURL: ")).Select(l => l.Substring(9).Split("%")[0]));

        // Four taps on Egg open the promo window on top of the settings, whose Close stays shown.
        for (int i = 0; i < 4; i++)
            TestKit.Tap("Egg");
        Assert.True(Shown("Promo close") && Shown("Close"));
        TestKit.Tap("Promo close");
        foreach (string name in new[] { "Promo", "About" })
        {
            TestKit.Tap(name);
            // Promo and About opened from their buttons replace the settings and hide its Close,
            // so the settings are reopened after each.
            Assert.True(Shown(name + " close") && !Shown("Close"));
            TestKit.Tap(name + " close");
            TestKit.Tap("Settings");
            TestKit.Wait(0.5f);
        }

        TestKit.Tap("Close");
        // Close starts an animation, and half a second later the window and its buttons are gone.
        Assert.True(Shown("Close"));   // still animating away
        TestKit.Wait(0.5f);
        Assert.False(Shown("Close") || Shown("Sound"));
        TestKit.NoErrors();
    }

    [Fact]
    public void Ads_AdMobShowsOnArrival_RefusedPurchaseKeepsAds_EmptyRestoreOpensNothing()
    {
        TestKit.Start("Scene Preloader");
        Assert.Contains("AdMob: interstitial shows (ADMOB_INTERSTITIAL_ID_1)", TestKit.Log);
        // The pack key is a private static field, read by reflection so the test raises the exact
        // product id.
        string unlockLevels = (string)typeof(FcAdvertising).GetField("KEY_PACK_1", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Unibiller.RaisePurchaseComplete(unlockLevels, "receipt-1");
        Assert.Contains("InAppPurchaseChecking: receipt refused (receipt-1)", TestKit.Log);
        // The refused receipt leaves ads on (Advertising stays 1). A successful restore with
        // nothing bought then leaves OpenLevels at 0.
        Assert.Equal(1, PlayerPrefs.GetInt("Advertising"));
        Unibiller.RaiseTransactionsRestored(true);
        Assert.Equal(0, PlayerPrefs.GetInt("OpenLevels"));
        EngineHost.LoadScene("Scene Game");   // its own FcAdvertising is a copy, destroyed in Awake before it starts
        TestKit.Wait(0.1f);
        // Only the preloader's FcAdvertising initialises billing, so the success line appears
        // once.
        Assert.Single(TestKit.Log, l => l == "Unibil init ^ SUCCESS!");
        TestKit.NoErrors();
    }

    [Fact]
    public void Ads_TournamentAlternatesDuringCooldown_OtherModesWaitForIt()
    {
        TestKit.Start("Scene Preloader");
        FcAdvertising ads = FcAdvertising.instance;
        FcData.mode = FcData.Mode.tournament;
        int[] queue = new int[4];
        ads.ShowAdvertise();
        queue[0] = PlayerPrefs.GetInt("AdvertiseQueue");
        ads.ShowAdvertise();
        queue[1] = PlayerPrefs.GetInt("AdvertiseQueue");
        FcData.mode = FcData.Mode.easy;
        ads.ShowAdvertise();
        queue[2] = PlayerPrefs.GetInt("AdvertiseQueue");
        TestKit.Wait(125);
        ads.ShowAdvertise();
        queue[3] = PlayerPrefs.GetInt("AdvertiseQueue");
        // The two tournament calls set the queue to 1, then 0. An easy call inside the cooldown
        // leaves it at 0, and after 125 s an easy call shows again and sets 1. Two of the four
        // calls reach UnityAds.
        Assert.Equal(new[] { 1, 0, 0, 1 }, queue);
        Assert.Equal(2, TestKit.Log.Count(l => l.StartsWith("UnityAds: video shows")));
        TestKit.NoErrors();
    }
}
