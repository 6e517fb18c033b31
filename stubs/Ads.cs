// Stand-ins for the ad networks' SDKs (the AdMob plugin, Heyzap, Unity Ads, StartApp and AppLovin).
// No ad is fetched. One rule for all: loading makes one ad ready; showing prints which network
// showed it and uses it up. A banner prints when it goes up and when it is removed by its name.
using System.Collections.Generic;
using UnityEngine;

public static class AdNetworks
{
	public static HashSet<string> ready = new HashSet<string> (), banners = new HashSet<string> ();

	public static void Load (string network) { ready.Add (network); }

	public static bool Ready (string network) { return ready.Contains (network); }

	public static void Show (string network)
	{
		if (ready.Remove (network))
			Debug.Log (network + " interstitial shown");
	}
}

public static class AppLovin
{
	public static void PreloadInterstitial () { AdNetworks.Load ("AppLovin"); }
	public static bool IsPreloadedInterstitialVideo () { return AdNetworks.Ready ("AppLovin"); }
	public static void ShowInterstitial () { AdNetworks.Show ("AppLovin"); }
}

namespace admob
{
	public enum AdSize { Banner, IABBanner, MediumRectangle }

	public enum AdPosition { TOP_LEFT, TOP_CENTER, BOTTOM_LEFT, BOTTOM_CENTER }

	public class Admob
	{
		static readonly Admob instance = new Admob ();

		public static Admob Instance () { return instance; }

		/// <summary>
		/// Both IDs are ignored here, while the AdMob plugin sets up its ad units with them.
		/// </summary>
		public void initAdmob (string bannerId, string interstitialId) { }

		public void loadInterstitial () { AdNetworks.Load ("AdMob"); }
		public bool isInterstitialReady () { return AdNetworks.Ready ("AdMob"); }
		public void showInterstitial () { AdNetworks.Show ("AdMob"); }

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string name)
		{
			AdNetworks.banners.Add (name);
			Debug.Log ("Banner " + name + " up (" + size + ", " + position + ")");
		}

		public void removeBanner (string name)
		{
			if (AdNetworks.banners.Remove (name))
				Debug.Log ("Banner " + name + " removed");
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start (string publisherId, int flags) { }
	}

	public static class HZInterstitialAd
	{
		public static void Fetch () { AdNetworks.Load ("Heyzap"); }
		public static bool IsAvailable () { return AdNetworks.Ready ("Heyzap"); }
		public static void Show () { AdNetworks.Show ("Heyzap"); }
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init () { }
		public static void loadAd () { AdNetworks.Load ("StartApp"); }
		public static void showAd () { AdNetworks.Show ("StartApp"); }
		public static void showSplash () { Debug.Log ("StartApp splash shown"); }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>
		/// The game ID is ignored and one ad is ready at once, while the Unity Ads SDK starts up
		/// with that ID and readies ads later, over the network.
		/// </summary>
		public static void Initialize (string gameId) { AdNetworks.Load ("Unity Ads"); }
		public static bool IsReady () { return AdNetworks.Ready ("Unity Ads"); }
		public static void Show () { AdNetworks.Show ("Unity Ads"); }
	}
}
