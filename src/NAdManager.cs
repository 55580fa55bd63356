using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class NAdManager : MonoBehaviour {
    const string INTERSTITIAL_ID = "ca-app-pub-3940256099942544/1033173712";
    const string REWARDED_VIDEO_ID = "rewardedVideo";

    public static NAdManager Instance { get; private set; }

    private void Awake() {
        // Lives on the kept object with game_controller: the first one stays Instance.
        if (Instance == null) Instance = this;
    }

    /// <summary>
    /// Shows an interstitial and counts it in game_controller.count_interstitial.
    /// </summary>
    public void ShowAdmodInter() {
        InterstitialAd interstitial = new InterstitialAd(INTERSTITIAL_ID);
        interstitial.LoadAd(new AdRequest());
        interstitial.Show();
        game_controller.count_interstitial++;
    }

    /// <summary>
    /// Shows a rewarded video; rewarded is called only when it was watched to the end.
    /// </summary>
    public void ShowAdRewardUnity(Action rewarded) {
        ShowOptions options = new ShowOptions();
        options.resultCallback = result => { if (result == ShowResult.Finished) rewarded(); };
        Advertisement.Show(REWARDED_VIDEO_ID, options);
    }
}
