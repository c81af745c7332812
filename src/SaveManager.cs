/*
 * Keeps the game's settings and statistics in static ints and mirrors them to PlayerPrefs.
 * LoadData must run before the fields are read. On the first run, when the "FirstTime" key is
 * absent, it writes the field defaults instead of reading, so audio and music start at 1 and
 * everything else at 0. Later runs read every key back. SaveData writes them all and flushes them
 * to disk with PlayerPrefs.Save.
 */
using UnityEngine;

public static class SaveManager
{
    public static int showAd = 0;
    public static int showPromo = 0;
    public static int dontShow100 = 0;
    public static int adsLocation = 0;

    public static int timesOpened = 0;
    public static int timesOpenedSinceSupport = 0;
    public static int gamesPlayed = 0;
    public static int totalPoints = 0;
    public static int coffeesPurchased = 0;
    public static int iapCheck = 0;
    public static int bestScore = 0;
    public static int rateThisApp = 0;
    public static int ratedAlready = 0;
    public static int fullScreenEnabled = 0;
    public static int gPlusEnabled = 0;
    public static int audioEnabled = 1;
    public static int musicEnabled = 1;

    public static int adsDisabled = 0;
    public static string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    public static void LoadData()
    {
        if (!PlayerPrefs.HasKey("FirstTime"))
        {
            // FirstTime
            SaveData();
        }

        else
        {
            // GetInt returns 0 for an absent key, so any key missing while "FirstTime" exists
            // loads as 0. That includes audioEnabled and musicEnabled, whose defaults are 1.
            showPromo = PlayerPrefs.GetInt("showPromo");
            showAd = PlayerPrefs.GetInt("showAd");
            dontShow100 = PlayerPrefs.GetInt("dontShow100");
            adsLocation = PlayerPrefs.GetInt("adsLocation");
            timesOpened = PlayerPrefs.GetInt("Times Opened");
            timesOpenedSinceSupport = PlayerPrefs.GetInt("Times Opened Since Support");
            iapCheck = PlayerPrefs.GetInt("Old IAP Check");
            gamesPlayed = PlayerPrefs.GetInt("Games Played");
            totalPoints = PlayerPrefs.GetInt("Total Points");
            coffeesPurchased = PlayerPrefs.GetInt("Coffees Purchased");
            bestScore = PlayerPrefs.GetInt("Best Score");
            rateThisApp = PlayerPrefs.GetInt("RateThisApp");
            ratedAlready = PlayerPrefs.GetInt("RatedAlready");
            audioEnabled = PlayerPrefs.GetInt("AudioEnabled");
            musicEnabled = PlayerPrefs.GetInt("MusicEnabled");
            fullScreenEnabled = PlayerPrefs.GetInt("FullScreenEnabled");
            gPlusEnabled = PlayerPrefs.GetInt("GplusEnabled");
            adsDisabled = PlayerPrefs.GetInt("AdsDisabled");
        }
    }
    public static void SaveData()
    {
        // Writing this key makes every later LoadData take the read branch. The key strings here
        // must match LoadData's exactly, spaces included.
        PlayerPrefs.SetInt("FirstTime", 1);
        PlayerPrefs.SetInt("showPromo", showPromo);
        PlayerPrefs.SetInt("showAd", showAd);
        PlayerPrefs.SetInt("dontShow100", dontShow100);
        PlayerPrefs.SetInt("adsLocation", adsLocation);
        PlayerPrefs.SetInt("Times Opened", timesOpened);
        PlayerPrefs.SetInt("Times Opened Since Support", timesOpenedSinceSupport);
        PlayerPrefs.SetInt("Old IAP Check", iapCheck);
        PlayerPrefs.SetInt("Games Played", gamesPlayed);
        PlayerPrefs.SetInt("Total Points", totalPoints);
        PlayerPrefs.SetInt("Coffees Purchased", coffeesPurchased);
        PlayerPrefs.SetInt("Best Score", bestScore);
        PlayerPrefs.SetInt("RateThisApp", rateThisApp);
        PlayerPrefs.SetInt("RatedAlready", ratedAlready);
        PlayerPrefs.SetInt("AudioEnabled", audioEnabled);
        PlayerPrefs.SetInt("MusicEnabled", musicEnabled);
        PlayerPrefs.SetInt("FullScreenEnabled", fullScreenEnabled);
        PlayerPrefs.SetInt("GplusEnabled", gPlusEnabled);
        PlayerPrefs.SetInt("AdsDisabled", adsDisabled);
        PlayerPrefs.Save();
    }
}
