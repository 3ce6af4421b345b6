// Replacement for the ad plugin's API that the game calls: AdRequest, AdSize and InterstitialAd,
// which hands each call to the ad network's client (InterstitialClient.cs).
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize { }

	public class InterstitialAd {
		IGoogleMobileAdsInterstitialClient client = new InterstitialClient();

		public InterstitialAd(string adUnitId) => client.CreateInterstitialAd(adUnitId);
		public void LoadAd(AdRequest request) => client.LoadAd(request);
		public bool IsLoaded() => client.IsLoaded();
		public void Show() => client.ShowInterstitial();
		public void Destroy() => client.DestroyInterstitial();
	}
}
