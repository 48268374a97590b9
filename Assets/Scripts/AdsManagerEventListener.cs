/*
 * Bridges MoPub SDK events to AdsManager and to PlayerPrefs flags. OnEnable finds the AdsManager
 * in the scene and subscribes the handlers to the SDK events. Interstitial and rewarded handlers
 * set or clear the per-unit loaded flags and request a fresh ad as soon as one is shown, dismissed
 * or expired. Rewarded handlers also write the 'ActiveRewardedButton', 'RewardedShown',
 * 'RewardedVideoFinished' and 'RewardedNotShown' strings that RewardedVideoChecker polls each
 * frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdsManagerEventListener : MonoBehaviour
{
	private AdsManager adsManager;
	private void OnEnable()
	{
      try {
          // FindObjectOfType returns an active AdsManager or null; a null result is only logged,
          // and subscription still goes ahead.
          adsManager = FindObjectOfType(typeof(AdsManager)) as AdsManager;
          if (adsManager == null) {
            Debug.LogWarning("AdsManager not initialized.");
          }
      }
		catch (UnityException ue) {
			Debug.LogException(ue);
		}
		// Listen to all impression-related events.
		MoPubManager.onAdLoadedEvent += onAdLoadedEvent;
		MoPubManager.onAdFailedEvent += onAdFailedEvent;
		MoPubManager.onAdClickedEvent += onAdClickedEvent;
		MoPubManager.onAdExpandedEvent += onAdExpandedEvent;
		MoPubManager.onAdCollapsedEvent += onAdCollapsedEvent;

		// Listen to all interstitial-related events.
		MoPubManager.onInterstitialLoadedEvent += onInterstitialLoadedEvent;
		MoPubManager.onInterstitialFailedEvent += onInterstitialFailedEvent;
		MoPubManager.onInterstitialShownEvent += onInterstitialShownEvent;
		MoPubManager.onInterstitialClickedEvent += onInterstitialClickedEvent;
		MoPubManager.onInterstitialDismissedEvent += onInterstitialDismissedEvent;
		MoPubManager.onInterstitialExpiredEvent += onInterstitialExpiredEvent;

		// Listen to all rewarded video-related events.
		MoPubManager.onRewardedVideoLoadedEvent += onRewardedVideoLoadedEvent;
		MoPubManager.onRewardedVideoFailedEvent += onRewardedVideoFailedEvent;
		MoPubManager.onRewardedVideoExpiredEvent += onRewardedVideoExpiredEvent;
		MoPubManager.onRewardedVideoShownEvent += onRewardedVideoShownEvent;
		MoPubManager.onRewardedVideoClickedEvent += onRewardedVideoClickedEvent;
		MoPubManager.onRewardedVideoFailedToPlayEvent += onRewardedVideoFailedToPlayEvent;
		MoPubManager.onRewardedVideoReceivedRewardEvent += onRewardedVideoReceivedRewardEvent;
		MoPubManager.onRewardedVideoClosedEvent += onRewardedVideoClosedEvent;
		MoPubManager.onRewardedVideoLeavingApplicationEvent += onRewardedVideoLeavingApplicationEvent;
		
	}
	
	/// <summary>
	/// MoPubManager's events are static, so handlers left attached would keep firing into a
	/// disabled or destroyed listener.
	/// </summary>
	private void OnDisable()
	{
		// Remove event handlers
		MoPubManager.onAdLoadedEvent -= onAdLoadedEvent;
		MoPubManager.onAdFailedEvent -= onAdFailedEvent;
		MoPubManager.onAdClickedEvent -= onAdClickedEvent;
		MoPubManager.onAdExpandedEvent -= onAdExpandedEvent;
		MoPubManager.onAdCollapsedEvent -= onAdCollapsedEvent;

		MoPubManager.onInterstitialLoadedEvent -= onInterstitialLoadedEvent;
		MoPubManager.onInterstitialFailedEvent -= onInterstitialFailedEvent;
		MoPubManager.onInterstitialShownEvent -= onInterstitialShownEvent;
		MoPubManager.onInterstitialClickedEvent -= onInterstitialClickedEvent;
		MoPubManager.onInterstitialDismissedEvent -= onInterstitialDismissedEvent;
		MoPubManager.onInterstitialExpiredEvent -= onInterstitialExpiredEvent;

		MoPubManager.onRewardedVideoLoadedEvent -= onRewardedVideoLoadedEvent;
		MoPubManager.onRewardedVideoFailedEvent -= onRewardedVideoFailedEvent;
		MoPubManager.onRewardedVideoExpiredEvent -= onRewardedVideoExpiredEvent;
		MoPubManager.onRewardedVideoShownEvent -= onRewardedVideoShownEvent;
		MoPubManager.onRewardedVideoClickedEvent -= onRewardedVideoClickedEvent;
		MoPubManager.onRewardedVideoFailedToPlayEvent -= onRewardedVideoFailedToPlayEvent;
		MoPubManager.onRewardedVideoReceivedRewardEvent -= onRewardedVideoReceivedRewardEvent;
		MoPubManager.onRewardedVideoClosedEvent -= onRewardedVideoClosedEvent;
		MoPubManager.onRewardedVideoLeavingApplicationEvent -= onRewardedVideoLeavingApplicationEvent;
	}
	
	// Banner Events

	private void onAdLoadedEvent(float height)
	{
	}

	private void onAdFailedEvent(string errorMsg)
	{
	}

	private void onAdClickedEvent(string adUnitId)
	{
	}

	private void onAdExpandedEvent(string adUnitId) 
	{
	}

	private void onAdCollapsedEvent(string adUnitId)
	{
	}


	// Interstitial Events

	private void onInterstitialLoadedEvent(string adUnitId)
	{
        // Marks the unit loaded so AdsManager.showInterstatial will show it.
        adsManager.interstatialAdLoaded(adUnitId);
	}

	private void onInterstitialFailedEvent(string errorMsg)
	{
	}

	/// <summary>
	/// The unit is marked not loaded as soon as it is shown and a replacement is requested right
	/// away; the dismissed event later repeats both steps for the same unit.
	/// </summary>
	private void onInterstitialShownEvent(string adUnitId)
	{
        adsManager.interstatialAdDismissed(adUnitId);
		MoPub.requestInterstitialAd(adUnitId, "");
        
	}

	private void onInterstitialClickedEvent(string adUnitId)
	{ 
	}

	private void onInterstitialDismissedEvent(string adUnitId)
	{
        adsManager.interstatialAdDismissed(adUnitId);
		MoPub.requestInterstitialAd(adUnitId, "");
	}

	/// <summary>
	/// An expired ad is handled like a dismissed one: the flag is cleared and a new ad is
	/// requested.
	/// </summary>
	private void onInterstitialExpiredEvent(string adUnitId)
	{
        adsManager.interstatialAdDismissed(adUnitId);
		MoPub.requestInterstitialAd(adUnitId, "");
	}
	
	
	// Rewarded Events
  private void onRewardedVideoLoadedEvent(string adUnitId)
  {
    // Tells RewardedVideoChecker to show its button; the rewards are fetched from the SDK and
    // stored per unit after the loaded flag is set.
    PlayerPrefs.SetString("ActiveRewardedButton", "yes");
    List<MoPubManager.MoPubReward> rewards = MoPub.getAVailableRewards(adUnitId);
    adsManager.rewardedAdLoaded(adUnitId);
    adsManager.loadAvailableRewards(adUnitId, rewards);
  }

  private void onRewardedVideoFailedEvent(string errorMsg)
	{
	}

	private void onRewardedVideoExpiredEvent(string adUnitId)
	{
        adsManager.rewardedAdDismissed(adUnitId);
		// Re-requests with the same arguments as AdsManager.requestRewardedVideo, reading the
		// mediation settings through the static Instance.
		MoPub.requestRewardedVideo(adUnitId, AdsManager.Instance.mediationSettings, "rewarded, video, mopub",
										 37.7833, 122.4167, "customer101");
	}

	private void onRewardedVideoShownEvent(string adUnitId) 
	{
        // Read later by onRewardedVideoClosedEvent, so this event must arrive before the close
        // event for the reward path to be taken.
        PlayerPrefs.SetString("RewardedShown", "yes");
        adsManager.rewardedAdDismissed(adUnitId);
        
		MoPub.requestRewardedVideo(adUnitId, AdsManager.Instance.mediationSettings, "rewarded, video, mopub",
										 37.7833, 122.4167, "customer101");
	}

	private void onRewardedVideoClickedEvent(string adUnitId)
	{
	}

	private void onRewardedVideoFailedToPlayEvent(string errorMsg)
	{
	}

    private void onRewardedVideoReceivedRewardEvent(MoPubManager.RewardedVideoData rewardedVideoData)
	{
		
	}

	private void onRewardedVideoClosedEvent(string adUnitId)
	{
        // A close after a shown event sets 'RewardedVideoFinished' so the checker grants the
        // reward; a close with no shown event sets 'RewardedNotShown' so it opens the
        // not-available dialog instead. 'RewardedShown' is not cleared here;
        // RewardedVideoChecker.GiveReward resets it.
        if (PlayerPrefs.GetString("RewardedShown", "no") == "yes") {
            PlayerPrefs.SetString("RewardedVideoFinished", "yes");
        }
        else {
            PlayerPrefs.SetString("RewardedNotShown", "yes");
        }
        adsManager.rewardedAdDismissed(adUnitId);
        
		MoPub.requestRewardedVideo(adUnitId, AdsManager.Instance.mediationSettings, "rewarded, video, mopub",
										 37.7833, 122.4167, "customer101");
	}

	private void onRewardedVideoLeavingApplicationEvent(string adUnitId)
	{
	}
}
