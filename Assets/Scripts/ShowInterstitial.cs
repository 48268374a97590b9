/*
 * Asks AdsManager.Instance for an interstitial each time this object is enabled.
 */
using UnityEngine;

public class ShowInterstitial : MonoBehaviour {

    void OnEnable() {
        AdsManager.Instance.showInterstatial();
    }
}
