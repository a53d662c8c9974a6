/*
 * Creates and loads one interstitial ad on Awake. showInterstitialAd shows it only when it has
 * loaded, then requests another ad so the next call can find one ready.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdsInappManager : MonoBehaviour {
	public string interstitialAdUnitId;
	IInterstitialClient interstitial;

	void Awake () {
		interstitial = new InterstitialClient ();
		interstitial.CreateInterstitialAd (interstitialAdUnitId);
		interstitial.LoadAd (new AdRequest ());
	}

	public void showInterstitialAd () {
		if (interstitial.IsLoaded ()) {
			interstitial.ShowInterstitial ();
		}
		interstitial.LoadAd (new AdRequest ());
	}
}
