// Stand-ins for the ad SDKs (AdMob, the ad network helper, Heyzap). Ad services are not rebuilt:
// each call logs itself so that a run shows it, and does nothing more.
using UnityEngine;

public static class AdMob
{
    public static void showInterstitial() { Debug.Log("AdMob.showInterstitial()"); }
}

public static class AdNetwork
{
    public static void moreAppsLink() { Debug.Log("AdNetwork.moreAppsLink()"); }

    public static void SendFeedbackMail() { Debug.Log("AdNetwork.SendFeedbackMail()"); }

    public static void showChartboost(string location) { Debug.Log("AdNetwork.showChartboost(" + location + ")"); }
}

public static class AdNetworkID_Android
{
    public const string HEYZAP_PUBLISHER_ID = "stand-in publisher";

    public static void LoadAdNetworks() { Debug.Log("AdNetworkID_Android.LoadAdNetworks()"); }
}

public static class HeyzapAds
{
    public static void start(string publisherId, int options) { Debug.Log("HeyzapAds.start(" + publisherId + ", " + options + ")"); }
}

public static class HZInterstitialAd
{
    public static void fetch(string tag) { Debug.Log("HZInterstitialAd.fetch(" + tag + ")"); }

    public static void show(string tag) { Debug.Log("HZInterstitialAd.show(" + tag + ")"); }
}
