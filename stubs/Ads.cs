// Stand-ins for the ad SDKs: Unity Ads, AdMob, Heyzap, StartApp and AdBuddiz. No ad network is reachable
// here: initialising, loading, caching or fetching makes an ad ready; showing a ready ad prints one line
// naming the network and uses it up.
using System;

class StandInAd
{
	readonly string network;
	public bool ready;

	public StandInAd(string network)
	{
		this.network = network;
	}

	public void Show()
	{
		if (this.ready)
		{
			Console.WriteLine("ad: " + this.network);
		}
		this.ready = false;
	}
}

public static class AdBuddizBinding
{
	static readonly StandInAd ad = new StandInAd("AdBuddiz");

	public static void SetAndroidPublisherKey(string publisherKey) { }
	public static void CacheAds() => ad.ready = true;
	public static bool IsReadyToShowAd() => ad.ready;
	public static void ShowAd() => ad.Show();
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static readonly StandInAd ad = new StandInAd("Unity Ads");

		public static void Initialize(string gameId) => ad.ready = true;
		public static bool IsReady(string placementId = null) => ad.ready;
		public static void Show(string placementId = null) => ad.Show();
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class InterstitialAd
	{
		readonly StandInAd ad = new StandInAd("AdMob interstitial");

		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) => this.ad.ready = true;
		public bool IsLoaded() => this.ad.ready;
		public void Show() => this.ad.Show();
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int options) { }
	}

	public static class HZInterstitialAd
	{
		static readonly StandInAd ad = new StandInAd("Heyzap interstitial");

		public static void Fetch() => ad.ready = true;
		public static bool IsAvailable() => ad.ready;
		public static void Show() => ad.Show();
	}

	public static class HZIncentivizedAd
	{
		static readonly StandInAd ad = new StandInAd("Heyzap incentivized");

		public static void Fetch() => ad.ready = true;
		public static bool IsAvailable() => ad.ready;
		public static void Show() => ad.Show();
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		static readonly StandInAd ad = new StandInAd("StartApp");

		public static void init() => ad.ready = true;
		public static void loadAd() => ad.ready = true;
		public static void showAd() => ad.Show();
		/// <summary>The SDK never takes the back press here, so the game handles it.</summary>
		public static bool onBackPressed(string gameObjectName) => false;
	}
}
