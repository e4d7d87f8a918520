// Stand-in for the ZenvirixCMS ads plug-in: no ad network. Interstitials show nothing, a requested
// rewarded video counts as watched and reaches the game's reward handler, the exit interstitial
// quits the game.
using System;
using UnityEngine;

public class ZenvirixCMS
{
    public static ZenvirixCMS Instance = new ZenvirixCMS();
    public static int startButtonInterstitial = 1;
    public static int exitInterstitial = 2;

    /// <summary>The game's reward handler, called with the video's id once it is watched.</summary>
    public Action<int> videoRewardHandler;

    public void ShowInterstitial(int id)
    {
        Engine.Print("ad interstitial " + id + " asked for: nothing shown");
    }

    public void ShowChartboostAd()
    {
        Engine.Print("ad chartboost asked for: nothing shown");
    }

    public void ShowExitInterstitial(int id)
    {
        Engine.Print("ad exit interstitial " + id + " asked for: nothing shown");
        Application.Quit();
    }

    public void IsVideoRewardAvailable(int id)
    {
        Engine.Print("ad rewarded video " + id + " watched");
        videoRewardHandler(id);
    }
}
