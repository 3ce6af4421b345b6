// Stand-in for the ad network's interstitial client, which is not rebuilt: an ad loads at once,
// stays loaded until shown or destroyed, and showing it prints a line.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient {
		string adUnitId;
		bool loaded;

		public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;
		public void DestroyInterstitial() => loaded = false;

		public void ShowInterstitial() {
			loaded = false;
			Console.WriteLine("Interstitial ad " + adUnitId + " shown");
		}
	}
}
