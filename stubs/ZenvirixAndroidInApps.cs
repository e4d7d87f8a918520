// Stand-in for the ZenvirixAndroidInApps billing plug-in: no store. It lists prices, and every
// purchase and restore answers unpaid, so nothing is ever granted.
using UnityEngine;

public class ZenvirixAndroidInApps
{
    public static ZenvirixAndroidInApps Instance = new ZenvirixAndroidInApps();
    public static string coins600Price = "$0.99";
    public static string coins1500Price = "$1.99";
    public static string coins2500Price = "$2.99";
    public static string removeAdsPrice = "$1.99";

    public void BuyInApp(string id)
    {
        Engine.Print("billing purchase " + id + ": not paid");
    }

    public void RestoreInapps()
    {
        Engine.Print("billing restore: nothing owned");
    }
}
