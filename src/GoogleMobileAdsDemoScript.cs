using UnityEngine;
using GoogleMobileAds.Api;

// Sits on the ad prefab: keeps one interstitial loaded for the level buttons (navigation_levels).
public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public static GoogleMobileAdsDemoScript instance;
	public InterstitialAd interstitial;
	public string adUnitId = "interstitial";

	void Awake () {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void RequestInterstitial () {
		if (interstitial != null)
		{
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd(adUnitId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}
}
