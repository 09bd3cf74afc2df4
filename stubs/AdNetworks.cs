// Stand-ins for the ad networks' SDKs the level scene calls: Unity Ads (Advertisement), the AdMob
// plugin (AdManager), Heyzap, AppLovin, Chartboost and Facebook Audience Network's
// InterstitialAdTest. Nothing is fetched: each prints what it is asked to do, an ad is ready only
// after its network's initialize, load, fetch or preload call, and showing one uses it up.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;

        public static void Initialize(string gameId)
        {
            ready = true;
            Debug.Log("Unity Ads: initialize " + gameId);
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            Debug.Log(ready ? "Unity Ads: show ad" : "Unity Ads: no ad ready");
            ready = false;
        }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int options)
        {
            Debug.Log("Heyzap: start " + publisherId);
        }
    }

    public static class HZInterstitialAd
    {
        static bool available;

        public static void fetch(string tag)
        {
            available = true;
            Debug.Log("Heyzap: fetch interstitial " + tag);
        }

        public static bool IsAvailable()
        {
            return available;
        }

        public static void Show()
        {
            Debug.Log(available ? "Heyzap: show interstitial" : "Heyzap: no interstitial fetched");
            available = false;
        }
    }
}

namespace ChartboostSDK
{
    public enum CBLocation { HomeScreen }

    /// <summary>The scene never caches a Chartboost ad, so none is ever shown.</summary>
    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost: no interstitial cached for " + location);
        }
    }
}

public class AdManager
{
    public enum BannerPosition { TOP }

    public static readonly AdManager instance = new AdManager();
    bool interstitial;

    public void Init(string appId, BannerPosition position, bool isTesting, string interstitialId)
    {
        Debug.Log("AdMob: init " + appId + ", banner at " + position + ", interstitial " + interstitialId);
    }

    public void HideBanner()
    {
        Debug.Log("AdMob: hide banner");
    }

    public void LoadAndShowBanner()
    {
        Debug.Log("AdMob: show banner");
    }

    public void LoadInterstitial()
    {
        interstitial = true;
        Debug.Log("AdMob: load interstitial");
    }

    public void ShowInterstitial()
    {
        Debug.Log(interstitial ? "AdMob: show interstitial" : "AdMob: no interstitial loaded");
        interstitial = false;
    }
}

public static class AppLovin
{
    static bool preloaded;

    public static void SetSdkKey(string key)
    {
        Debug.Log("AppLovin: sdk key " + key);
    }

    public static void InitializeSdk()
    {
        Debug.Log("AppLovin: initialize");
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        Debug.Log("AppLovin: listener " + gameObjectName);
    }

    public static void PreloadInterstitial()
    {
        preloaded = true;
        Debug.Log("AppLovin: preload interstitial");
    }

    public static bool HasPreloadedInterstitial()
    {
        return preloaded;
    }

    public static void ShowInterstitial()
    {
        Debug.Log(preloaded ? "AppLovin: show interstitial" : "AppLovin: no interstitial preloaded");
        preloaded = false;
    }
}

/// <summary>The Audience Network interstitial, a component of the scene.</summary>
public class InterstitialAdTest : MonoBehaviour
{
    bool loaded;

    public void LoadInterstitial()
    {
        loaded = true;
        Debug.Log("Audience Network: load interstitial");
    }

    public void ShowInterstitial()
    {
        Debug.Log(loaded ? "Audience Network: show interstitial" : "Audience Network: no interstitial loaded");
        loaded = false;
    }
}
