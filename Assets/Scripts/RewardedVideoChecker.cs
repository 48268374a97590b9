/*
 * Turns the PlayerPrefs flags written by AdsManagerEventListener into UI changes by polling them
 * every frame. It shows the get-more-coins button once a rewarded video has loaded, grants the
 * reward after a shown video closes, and opens the not-available dialog after a close without a
 * show.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RewardedVideoChecker : MonoBehaviour
{
    public GameObject getMoreCoinsButton;
    public GameObject rewardedNotAvailableDlg;
    public Text coins;
    public int rewardAmount;
    
    // Use this for initialization
    void Start()
    {
        getMoreCoinsButton.SetActive(false);
        coins.text = PlayerPrefs.GetInt("Coins").ToString();
    }
    
    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetString("ActiveRewardedButton", "no") == "yes") {
            getMoreCoinsButton.SetActive(true);
        }
        if (PlayerPrefs.GetString("RewardedVideoFinished", "no") == "yes") {
            GiveReward();
        }
        if (PlayerPrefs.GetString("RewardedNotShown", "no") == "yes") {
            RewardedNotAvailable();
        }
    }
    
    public void GiveReward()
    {
        onRewardedVideoFinishedActions();
        // Clearing both flags before ExecuteRewardedCode makes each finished video grant once,
        // since Update would otherwise call GiveReward every frame.
        PlayerPrefs.SetString("RewardedVideoFinished", "no"); PlayerPrefs.SetString("RewardedShown", "no");
        ExecuteRewardedCode();
    }
    
    private void RewardedNotAvailable()
    {
        rewardedNotAvailableDlg.SetActive(true);
        // Cleared so the dialog opens once per failed close.
        PlayerPrefs.SetString("RewardedNotShown", "no");
        onRewardedVideoFinishedActions();
    }
    
    private void onRewardedVideoFinishedActions()
    {
        PlayerPrefs.SetString("ActiveRewardedButton", "no");
        getMoreCoinsButton.SetActive(false);
    }
    
    public void onOk()
    {
        rewardedNotAvailableDlg.SetActive(false);
    }
  public void ExecuteRewardedCode()
  {
    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + rewardAmount);
    coins.text = PlayerPrefs.GetInt("Coins").ToString();
  }
}
