/*
 * Stand-in for the mobile ads SDK (GoogleMobileAds.Api): no ad network is reached. LoadAd marks
 * the interstitial loaded at once and raises AdLoaded; Show prints a line and uses the ad up.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> AdLoaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            AdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            Console.WriteLine("Interstitial ad shown: " + adUnitId);
            loaded = false;
        }
    }
}
