/*
 * Drives the boot scene's ad manager and store in a started game. It checks them mostly by the
 * console lines they print, captured with Output, and by the PlayerPrefs keys they read and write.
 * Each test calls StartGame first so the boot and menu scenes exist. The base constructor has
 * already reset the engine and cleared the store's static controller fields, so each test begins
 * with fresh state. Rewarded-video and purchase results are read from the menu's rewarded checker
 * and the NoAds key.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : EngineTest
{
    /// <summary>
    /// Read through Scenes.boot on each access, so it refers to the ad manager of the game that the
    /// current test started.
    /// </summary>
    static AdsManager Ads { get { return Scenes.boot.ads; } }

    [Fact]
    public void StartUpKeepsTheBootObjectsLoadsTheAdsAndTheStoreAndOpensTheMenu()
    {
        StartGame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Same(Scenes.boot.sound, SoundManager.Instance);
        Assert.Same(Scenes.boot.ads, UnityEngine.Object.FindObjectOfType<AdsManager>());
        Assert.Equal("yes", PlayerPrefs.GetString("ActiveRewardedButton"));
        // Output runs the call with the console redirected and returns what it printed, so an
        // empty string means nothing was shown.
        Assert.Contains("MoPub: interstitial interstitial-1 shown", Output(Ads.showInterstatial));
        Assert.Contains("Store: purchase of remove_ads declined", Output(Scenes.boot.iap.BuyRemoveAdsSubscription));
    }

    [Fact]
    public void BannersShowAtTheBottomOrTopHideAndDestroy()
    {
        StartGame();
        // The banner is created again at the requested position on each show call, and the unit is
        // banner-1 for both the top and the bottom.
        Assert.Equal("MoPub: banner banner-1 created at BottomCenter\nMoPub: banner banner-1 shown\n", Output(Ads.showBottomBanner));
        Assert.Equal("MoPub: banner banner-1 created at TopCenter\nMoPub: banner banner-1 shown\n", Output(Ads.showTopBanner));
        Assert.Equal("MoPub: banner banner-1 hidden\n", Output(Ads.hideBanner));
        Assert.Equal("MoPub: banner banner-1 destroyed\n", Output(Ads.destroyBanner));
    }

    [Fact]
    public void InterstitialsRotateThroughTheLoadedUnitsAndWrap()
    {
        StartGame();
        // Shows cycle through the two loaded units in order: 1, then 2, then back to 1.
        Assert.Contains("interstitial-1 shown", Output(Ads.showInterstatial));
        Assert.Contains("interstitial-2 shown", Output(Ads.showInterstatial));
        Assert.Contains("interstitial-1 shown", Output(Ads.showInterstatial));
    }

    [Fact]
    public void AnUnloadedUnitOrNoAdsShowsNothing()
    {
        StartGame();
        // Reporting interstitial-1 as dismissed takes it out of the loaded set. The next show then
        // prints nothing, and the stored index Interstatial_id stays at 0.
        Ads.interstatialAdDismissed("interstitial-1");
        Assert.Equal("", Output(Ads.showInterstatial));
        Assert.Equal(0, PlayerPrefs.GetInt("Interstatial_id"));
        Ads.interstatialAdLoaded("interstitial-1");
        // Even with the unit loaded again, a NoAds value of "Yes" suppresses the interstitial.
        PlayerPrefs.SetString("NoAds", "Yes");
        Assert.Equal("", Output(Ads.showInterstatial));
    }

    // The main-menu count starts at 1, the vehicle-selection one at 0, each on its own key.
    [Fact]
    public void PlayButtonsShowAnInterstitialEveryJthPress()
    {
        StartGame();
        // Presses four times with 3 as the argument, recording A for a press that printed output
        // and - for a silent one. The expected strings put the ad on the third press of the menu
        // button and on the first and fourth of the vehicle-selection button.
        string Presses(Action<int> press) { var s = ""; for (int i = 0; i < 4; i++) s += Output(() => press(3)) == "" ? "-" : "A"; return s; }
        Assert.Equal("--A-", Presses(Ads.showAdOnMainMenuPlayButton));
        Assert.Equal("A--A", Presses(Ads.showAdOnVehicleSelectionPlayButton));
    }

    [Fact]
    public void AWatchedRewardedVideoGrantsItsCoinsOnce()
    {
        PlayerPrefs.SetInt("Coins", 20);
        StartGame();
        var checker = Scenes.menu.rewarded;
        Assert.Equal("20", checker.coins.text);
        Assert.True(checker.getMoreCoinsButton.activeSelf);
        // The rewarded flow completes within one 0.1 s run: the 20 stored coins plus the reward
        // give 70, written both to the label and to PlayerPrefs.
        Ads.showRewardedVideo();
        Engine.Run(0.1f);
        Assert.Equal("70", checker.coins.text);
        Assert.Equal(70, PlayerPrefs.GetInt("Coins"));
        Assert.False(checker.getMoreCoinsButton.activeSelf);
        Assert.False(checker.rewardedNotAvailableDlg.activeSelf);
    }

    [Fact]
    public void ARewardedVideoClosedWithoutShowingOpensTheNotAvailableDialog()
    {
        StartGame();
        // Fetches the private static close-event delegate from MoPubManager by reflection and
        // invokes it directly, simulating a close with no completed view.
        var closed = (Action<string>)typeof(MoPubManager).GetField("onRewardedVideoClosedEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        closed("rewarded-1");
        Engine.Frame();
        var checker = Scenes.menu.rewarded;
        Assert.True(checker.rewardedNotAvailableDlg.activeSelf);
        Assert.Equal("0", checker.coins.text);
        checker.onOk();
        Assert.False(checker.rewardedNotAvailableDlg.activeSelf);
    }

    [Fact]
    public void TheStoreLeavesAdsOnAndOnlyAPaidPurchaseRemovesThem()
    {
        StartGame();
        Scenes.boot.iap.BuyRemoveAdsSubscription();
        // Passing "No" as the default makes the check hold whether the key was left unset or
        // written as "No".
        Assert.Equal("No", PlayerPrefs.GetString("NoAds", "No"));
        Assert.Contains("interstitial", Output(Ads.showInterstatial));

        // Only a purchase routed through ProcessPurchase with a remove_ads product sets NoAds to
        // "Yes"; the declined buy above does not.
        Scenes.boot.iap.ProcessPurchase(new PurchaseEventArgs(new Product(MyIAPManager.remove_ads, true)));
        Assert.Equal("Yes", PlayerPrefs.GetString("NoAds"));
        Assert.Equal("", Output(Ads.showInterstatial));
    }
}
