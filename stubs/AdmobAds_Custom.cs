// Stand-in for the AdMob ad service: no network and no ad. It keeps whether an interstitial is
// loaded, and a line on standard output tells when the loaded one is shown.
using System;

public class AdmobAds_Custom
{
    public static AdmobAds_Custom instance = new AdmobAds_Custom();
    bool loaded;

    /// <summary>Loads one interstitial; the game passes false, and the flag plays no part here.</summary>
    public void RequestInterstitial(bool flag)
    {
        loaded = true;
    }

    /// <summary>Shows the loaded interstitial once; nothing when none is loaded.</summary>
    public void ShowInterstitial()
    {
        if (!loaded)
            return;
        loaded = false;
        Console.WriteLine("Interstitial ad shown");
    }
}
