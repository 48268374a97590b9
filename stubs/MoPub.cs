// Stand-in for the MoPub ads SDK: no ad network is reached. It plays a network that fills every
// request: a request raises that unit's loaded event, a show raises shown and then dismissed (or,
// for a rewarded video, closed), and each banner call and each show prints one line naming the unit.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { TopCenter, BottomCenter }

public class MoPubMediationSetting { }

public static class MoPub
{
    public static void loadBannerPluginsForAdUnits(string[] adUnitIds) { }
    public static void loadInterstitialPluginsForAdUnits(string[] adUnitIds) { }
    public static void loadRewardedVideoPluginsForAdUnits(string[] adUnitIds) { }
    public static void initializeRewardedVideo() { }

    public static void createBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("MoPub: banner " + adUnitId + " created at " + position); }
    public static void showBanner(string adUnitId, bool shouldShow) { Debug.Log("MoPub: banner " + adUnitId + (shouldShow ? " shown" : " hidden")); }
    public static void destroyBanner(string adUnitId) { Debug.Log("MoPub: banner " + adUnitId + " destroyed"); }

    /// <summary>
    /// Raises loaded at once, inside the request call, and never fails; the real SDK answers later
    /// through its native callbacks, with loaded or failed.
    /// </summary>
    public static void requestInterstitialAd(string adUnitId, string keywords) { MoPubManager.InterstitialLoaded(adUnitId); }

    public static void showInterstitialAd(string adUnitId)
    {
        Debug.Log("MoPub: interstitial " + adUnitId + " shown");
        MoPubManager.InterstitialShownThenDismissed(adUnitId);
    }

    public static void requestRewardedVideo(string adUnitId, List<MoPubMediationSetting> mediationSettings, string keywords,
                                            double latitude, double longitude, string customerId)
    {
        MoPubManager.RewardedVideoLoaded(adUnitId);
    }

    /// <summary>
    /// The received-reward event is never raised here, where the real SDK raises it for a completed
    /// video.
    /// </summary>
    public static void showRewardedVideo(string adUnitId)
    {
        Debug.Log("MoPub: rewarded video " + adUnitId + " shown");
        MoPubManager.RewardedVideoShownThenClosed(adUnitId);
    }

    /// <summary>
    /// Always an empty list here, whatever rewards the unit has.
    /// </summary>
    public static List<MoPubManager.MoPubReward> getAVailableRewards(string adUnitId) { return new List<MoPubManager.MoPubReward>(); }
}

public class MoPubManager
{
    public class MoPubReward { }
    public class RewardedVideoData { }

    public static event Action<float> onAdLoadedEvent;
    public static event Action<string> onAdFailedEvent, onAdClickedEvent, onAdExpandedEvent, onAdCollapsedEvent;
    public static event Action<string> onInterstitialLoadedEvent, onInterstitialFailedEvent, onInterstitialShownEvent,
        onInterstitialClickedEvent, onInterstitialDismissedEvent, onInterstitialExpiredEvent;
    public static event Action<string> onRewardedVideoLoadedEvent, onRewardedVideoFailedEvent, onRewardedVideoExpiredEvent,
        onRewardedVideoShownEvent, onRewardedVideoClickedEvent, onRewardedVideoFailedToPlayEvent,
        onRewardedVideoClosedEvent, onRewardedVideoLeavingApplicationEvent;
    public static event Action<RewardedVideoData> onRewardedVideoReceivedRewardEvent;

    // What the network answers, raised on the events above.
    internal static void InterstitialLoaded(string adUnitId) { onInterstitialLoadedEvent?.Invoke(adUnitId); }
    internal static void RewardedVideoLoaded(string adUnitId) { onRewardedVideoLoadedEvent?.Invoke(adUnitId); }

    internal static void InterstitialShownThenDismissed(string adUnitId)
    {
        onInterstitialShownEvent?.Invoke(adUnitId);
        onInterstitialDismissedEvent?.Invoke(adUnitId);
    }

    internal static void RewardedVideoShownThenClosed(string adUnitId)
    {
        onRewardedVideoShownEvent?.Invoke(adUnitId);
        onRewardedVideoClosedEvent?.Invoke(adUnitId);
    }
}
