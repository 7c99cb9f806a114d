/*
 * Gates interstitial ad calls on PlatformAPI's ad-free check, forwarding load, show and readiness
 * queries for a view id to the AndroidAdBridge singleton only for users who see ads.
 */
using static Reg;
using UnityEngine;
public class AppInterstialAd
{
    public static void LoadAd(int viewId)
    {
        if (PlatformAPI.IsAdFreeUser())
        {
            return;
        }
        AndroidAdBridge.Instance.LoadAd( viewId);
    }

    public static void ShowAd(int viewId)
    {
        if (PlatformAPI.IsAdFreeUser())
        {
            return;
        }
        AndroidAdBridge.Instance.ShowAd(viewId);
    }

    public static bool isAdLoaded(int viewId)
    {
        if (PlatformAPI.IsAdFreeUser())
        {
            return false;
        }

        return AndroidAdBridge.Instance.IsAdLoaded(viewId);
    }

    /// <summary>
    /// Returns false for ad-free users, the same as isAdLoaded, without querying the bridge.
    /// </summary>
    public static bool isAdLoadedWhenShow(int viewId)
    {
        if (PlatformAPI.IsAdFreeUser())
        {
            return false;
        }

        return AndroidAdBridge.Instance.IsAdLoadedWhenShow(viewId);
    }
}
