// Stand-in for the Google Mobile Ads (AdMob) plug-in: no ad network, it prints what it would show.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner }
	public enum AdPosition { Top }
	public enum Gender { Male }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			/// <summary>
			/// Ignores its argument, as every builder method here does, whereas the plug-in's
			/// builder adds it to the request.
			/// </summary>
			public Builder AddTestDevice (string deviceId) => this;
			public Builder AddKeyword (string keyword) => this;
			public Builder SetGender (Gender gender) => this;
			public Builder SetBirthday (DateTime birthday) => this;
			public Builder TagForChildDirectedTreatment (bool tag) => this;
			public Builder AddExtra (string key, string value) => this;
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class Ad
	{
		string adUnitId;
		protected bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		protected Ad (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		// An ad loads for any ad unit id but an empty one.
		public void LoadAd (AdRequest request)
		{
			if (string.IsNullOrEmpty (adUnitId)) {
				OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
				return;
			}
			loaded = true;
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}

		/// <summary>
		/// Fires opening and closing together, whereas the plug-in raises OnAdClosed only once the
		/// user dismisses the ad.
		/// </summary>
		protected void Open ()
		{
			OnAdOpening?.Invoke (this, EventArgs.Empty);
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) : base (adUnitId) {}
		public void Show () => Console.WriteLine ("AdMob banner shown");
		public void Hide () => Console.WriteLine ("AdMob banner hidden");
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd (string adUnitId) : base (adUnitId) {}
		public bool IsLoaded () => loaded;

		public void Show ()
		{
			Console.WriteLine ("AdMob interstitial shown");
			loaded = false;
			Open ();
		}

		public void Destroy () => Console.WriteLine ("AdMob interstitial destroyed");
	}

	public class RewardBasedVideoAd {}
}
