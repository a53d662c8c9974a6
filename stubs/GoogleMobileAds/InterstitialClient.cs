// Stands in for the ad network's interstitial: a loaded ad is shown as one line naming its unit id.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
#pragma warning disable 67
	internal class InterstitialClient : IInterstitialClient {
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		string adUnitId;
		bool loaded;

		public void CreateInterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void ShowInterstitial () {
			Console.WriteLine ("Interstitial ad " + adUnitId);
			loaded = false;
		}

		public void DestroyInterstitial () {
			loaded = false;
		}
	}
}
