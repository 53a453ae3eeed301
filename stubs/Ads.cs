// Stand-ins for the ad services (not rebuilt): the AdBuddiz plug-in, the Google Mobile Ads
// interstitial and Unity Ads' video check. Ads are always at hand: a cached ad shows and closes at
// once, an interstitial loads at once, and a video is always ready.
using System;

public static class AdBuddizBinding
{
    public enum ABLogLevel { Info, Error, Silent }

    public static void SetLogLevel(ABLogLevel level) { }
    public static void SetAndroidPublisherKey(string key) { }
    public static void SetIOSPublisherKey(string key) { }
    public static void CacheAds() { AdBuddizManager.Raise(AdBuddizManager.didCacheAd); }

    /// <summary>Shows the ad, which the player closes at once.</summary>
    public static void ShowAd()
    {
        AdBuddizManager.Raise(AdBuddizManager.didShowAd);
        AdBuddizManager.Raise(AdBuddizManager.didHideAd);
    }

    public static void LogNative(string message) { Console.WriteLine(message); }
}

public static class AdBuddizManager
{
    public static Action<string> didFailToShowAd;
    public static Action didCacheAd, didShowAd, didClick, didHideAd;

    internal static void Raise(Action handlers) { handlers?.Invoke(); }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        /// <summary>Shown and closed; a new one must be loaded.</summary>
        public void Show() { loaded = false; }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() { return true; }
    }
}
