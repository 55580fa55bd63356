// Stand-in for the Google Mobile Ads service, which is not here: it shows nothing and prints what it is asked.
using System;

namespace GoogleMobileAds.Api {
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd {
        string ad_unit_id;
        bool is_loaded;

        public InterstitialAd(string adUnitId) {
            ad_unit_id = adUnitId;
        }

        // Loads at once.
        public void LoadAd(AdRequest request) {
            is_loaded = true;
        }

        public bool IsLoaded() {
            return is_loaded;
        }

        public void Show() {
            Console.WriteLine("InterstitialAd: shows " + ad_unit_id + (is_loaded ? "" : " (not loaded: nothing)"));
        }
    }
}
