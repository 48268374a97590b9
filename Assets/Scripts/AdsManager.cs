/*
 * Holds MoPub ad unit IDs for banners, interstitials and rewarded videos, loads and requests them
 * once at start, and shows them on demand. AdsManagerEventListener flips the per-unit loaded flags
 * in two dictionaries as SDK events arrive, and the show methods read those flags. Interstitials
 * and rewarded videos rotate round-robin through their arrays, with the next index kept in
 * PlayerPrefs. The play-button methods count presses in PlayerPrefs and show an interstitial every
 * j-th press.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdsManager : MonoBehaviour
{
	[SerializeField] public string[] banner_adunit_array;
	[SerializeField] public string[] interstatial_adunit_array;
	[SerializeField] public string[] rewarded_adunit_array;
  [HideInInspector]
  public List<MoPubMediationSetting> mediationSettings;
  
	private Dictionary<string, List<MoPubManager.MoPubReward>> _adUnitToRewardsMapping = new Dictionary<string, List<MoPubManager.MoPubReward>>();
    /// <summary>
    /// True from the load event until the ad is shown, dismissed or expired; showInterstatial only
    /// shows a unit whose entry is true.
    /// </summary>
    private Dictionary<string, bool> interstatialLoaded = new Dictionary<string, bool>();
    private Dictionary<string, bool> rewardedLoaded = new Dictionary<string, bool>();
	
  private int last_interstatial_id;
  private int last_rewarded_id;
  /// <summary>
  /// Read from PlayerPrefs 'Banner_id'; nothing here writes that key, so it defaults to 0.
  /// </summary>
  private int banner_id;
  public static AdsManager Instance { get; set; }

	private void Start()
	{
        Instance = this;
		DontDestroyOnLoad(gameObject);
        initMopubAdUnits();
		// Restarts the interstitial rotation at the first unit each launch; 'Rewarded_id' is not
		// reset here.
		PlayerPrefs.SetInt("Interstatial_id", 0);
	}
	
	/// <summary>
	/// Run once only: Dictionary.Add throws ArgumentException on an existing key, so a second call
	/// or a duplicate ID in either array fails.
	/// </summary>
	public void initMopubAdUnits()
	{
        last_interstatial_id = interstatial_adunit_array.Length - 1;
        last_rewarded_id = rewarded_adunit_array.Length - 1;
        banner_id = PlayerPrefs.GetInt("Banner_id", 0);

        foreach (var adUnit in interstatial_adunit_array)
		{
			interstatialLoaded.Add(adUnit, false);
		}
				
		foreach (var adUnit in rewarded_adunit_array)
		{
			rewardedLoaded.Add(adUnit, false);
		}
        MoPub.loadBannerPluginsForAdUnits(banner_adunit_array);
        MoPub.loadInterstitialPluginsForAdUnits(interstatial_adunit_array);
        MoPub.loadRewardedVideoPluginsForAdUnits(rewarded_adunit_array);

        // Initialize rewarded video - requires one or more reward-enabled ad units.
        if (!IsAdUnitArrayNullOrEmpty(rewarded_adunit_array))
		{
				MoPub.initializeRewardedVideo();
		}

		mediationSettings = GetMediationSettings();
        requestInterstatials();
        requestRewardedVideo();
	}
	
	public void interstatialAdLoaded(string adUnit)
	{
		interstatialLoaded[adUnit] = true;
	}
    
	public void interstatialAdDismissed(string adUnit)
	{
		interstatialLoaded[adUnit] = false;
	}
    public void rewardedAdLoaded(string adUnit)
		{
				rewardedLoaded[adUnit] = true;
		}
		
		public void rewardedAdDismissed(string adUnit)
		{
				rewardedLoaded[adUnit] = false;
		}
        
		/// <summary>
		/// Removing first lets a null list clear the old rewards rather than keep them.
		/// </summary>
		public void loadAvailableRewards(string adUnitId, List<MoPubManager.MoPubReward> availableRewards)
		{
				// Update and load the video rewards for the given ad unit.
				_adUnitToRewardsMapping.Remove(adUnitId);
				if (availableRewards != null)
				{
						_adUnitToRewardsMapping[adUnitId] = availableRewards;
				}
				
		}
    private static bool IsAdUnitArrayNullOrEmpty(string[] adUnitArray)
		{
				return adUnitArray == null || adUnitArray.Length == 0;
		}

	/// <summary>
	/// An empty array sends an empty ID to the SDK; otherwise the unit at banner_id is used, the
	/// same lookup as in the other banner methods.
	/// </summary>
	public void showBottomBanner() 
	{
        string mopubId;
        if (banner_adunit_array.Length == 0) {
            mopubId = string.Empty;
        }
        else
        {
            mopubId = banner_adunit_array[banner_id];
        }
        MoPub.createBanner(mopubId, MoPubAdPosition.BottomCenter);
        MoPub.showBanner(mopubId, true);
	}

    public void showTopBanner()
    {
        string mopubId;
        if (banner_adunit_array.Length == 0) {
            mopubId = string.Empty;
        }
        else
        {
            mopubId = banner_adunit_array[banner_id];
        }
        MoPub.createBanner(mopubId, MoPubAdPosition.TopCenter);
        MoPub.showBanner(mopubId, true);
    }

	public void hideBanner() 
	{
        string mopubId;
        if (banner_adunit_array.Length == 0) {
            mopubId = string.Empty;
        }
        else
        {
            mopubId = banner_adunit_array[banner_id];
        }
          MoPub.showBanner(mopubId, false);
        
	}

	public void destroyBanner() 
	{
        string mopubId;
        if (banner_adunit_array.Length == 0) {
            mopubId = string.Empty;
        }
        else
        {
            mopubId = banner_adunit_array[banner_id];
        }
        
        MoPub.destroyBanner(mopubId);
        
	}

	/// <summary>
	/// Does nothing unless 'NoAds' is 'No'. Shows the unit at the stored index only if it is
	/// loaded, then advances the index: with three units it goes 0, 1, 2, 0. An unloaded unit shows
	/// nothing and keeps the index, so the next call retries it.
	/// </summary>
	public void showInterstatial()
	{
        if (PlayerPrefs.GetString("NoAds", "No") == "No") {
        int interstatial_id = PlayerPrefs.GetInt("Interstatial_id", 0);
        string interstatial_id_string = interstatial_adunit_array[interstatial_id];
        if (interstatialLoaded[interstatial_id_string]) {
            MoPub.showInterstitialAd(interstatial_id_string);
            if (interstatial_id >= last_interstatial_id) {
                PlayerPrefs.SetInt("Interstatial_id", 0);
            }
            else {
                PlayerPrefs.SetInt("Interstatial_id", interstatial_id + 1);
            }
        }
      }
        
	}
    
    private void requestInterstatials()
    {
        foreach (var adUnit in interstatial_adunit_array)
        {
            MoPub.requestInterstitialAd(adUnit, "");
        }
    }
    
    private void requestRewardedVideo()
    {
        foreach (var adUnit in rewarded_adunit_array) {
            MoPub.requestRewardedVideo(adUnit, mediationSettings, "rewarded, video, mopub",
                                             37.7833, 122.4167, "customer101");
        }
    }
    
    /// <summary>
    /// Same rotation as showInterstatial, on 'Rewarded_id' and without the NoAds check.
    /// </summary>
    public void showRewardedVideo()
		{
        int rewarded_id = PlayerPrefs.GetInt("Rewarded_id", 0);
        string rewarded_id_string = rewarded_adunit_array[rewarded_id];
        if (rewardedLoaded[rewarded_id_string]) {
            MoPub.showRewardedVideo(rewarded_id_string);
            if (rewarded_id >= last_rewarded_id) {
                PlayerPrefs.SetInt("Rewarded_id", 0);
            }
            else {
                PlayerPrefs.SetInt("Rewarded_id", rewarded_id + 1);
            }
        }
		}
        
	private List<MoPubMediationSetting> GetMediationSettings() 
	{
	  // Add a list of mediation settings here as needed.
	  List<MoPubMediationSetting> settings = new List<MoPubMediationSetting> {
	  };
	  return settings;
	}
	
	/// <summary>
	/// The count defaults to 1 and is stored incremented, so with j = 3 the reads go 1, 2, 3 and
	/// the third press shows an ad; j = 0 throws DivideByZeroException.
	/// </summary>
	public void showAdOnMainMenuPlayButton(int j) 
    {
        int play_click_count = PlayerPrefs.GetInt("play_click_count", 1);
        PlayerPrefs.SetInt("play_click_count", play_click_count + 1);    
		
        if (play_click_count % j == 0) {
            showInterstatial();
        }
    }
	
	
	/// <summary>
	/// This counter starts at 0, so with j = 3 ads come on presses 1, 4 and 7.
	/// </summary>
	public void showAdOnVehicleSelectionPlayButton(int j) 
    {
        int play_click_count = PlayerPrefs.GetInt("play_click_count1", 0);   
        PlayerPrefs.SetInt("play_click_count1", play_click_count + 1);
		
        if (play_click_count % j == 0){
            showInterstatial();
        }
    }
}
