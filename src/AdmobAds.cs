using System;
using UnityEngine;
using GoogleMobileAds.Api;


	public class AdmobAds : MonoBehaviour
{
	public BannerView bannerView;
	private InterstitialAd interstitial;
	private RewardBasedVideoAd rewardBasedVideo;

	public string androidBanner;
	public string iOSBanner;
	public string androidInterstitial;
	public string iOSInterstitial;


	void Awake()
	{
		DontDestroyOnLoad (gameObject);
	}

	void Start()
	{
		RequestBanner ();
		RequestInterstitial ();
	}

	public void RequestBanner()
	{
		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = androidBanner;
		#elif UNITY_IPHONE
		string adUnitId = iOSBanner;
		#else
		string adUnitId = "unexpected_platform";
		#endif

		// Create a smart banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		// Register for ad events.
		bannerView.OnAdLoaded += HandleAdLoaded;
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		bannerView.OnAdOpening += HandleAdOpened;
		bannerView.OnAdClosed += HandleAdClosed;
		bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());

	}

	public void RequestInterstitial()
	{
		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = androidInterstitial;
		#elif UNITY_IPHONE
		string adUnitId = iOSInterstitial;
		#else
		string adUnitId = "unexpected_platform";
		#endif
		if (this.interstitial != null)
			this.interstitial.Destroy ();
		this.interstitial = new InterstitialAd(adUnitId);
		// Called when an ad request has successfully loaded.
		this.interstitial.OnAdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		this.interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		this.interstitial.OnAdOpening += HandleInterstitialOpened;
		// Called when the ad is closed.
		this.interstitial.OnAdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		this.interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
		// Load the interstitial with the request.
		this.interstitial.LoadAd(createAdRequest());
	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	public bool IsInterstitialAvailable()
	{
		return interstitial.IsLoaded ();
	}

	public void ShowInterstitial()
	{
		if (this.interstitial.IsLoaded ()) {
			this.interstitial.Show ();
		} else {
			print ("Interstitial is not ready yet.");
			RequestInterstitial ();
		}
	}

	public void ShowBanner()
	{
		bannerView.Show ();
	}

	public void HideBanner()
	{
		bannerView.Hide ();
	}
	#region Banner callback handlers

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: "
			+ args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: "
			+ args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
		RequestInterstitial ();
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	#endregion
}
