// Stand-ins for the Unity Ads and Chartboost SDKs: no ad network, they print what they would show.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady () => true;
		public static void Show () => Console.WriteLine ("Unity video ad shown");
	}
}

namespace ChartboostSDK
{
	public static class CBLocation
	{
		public const string Default = "Default";
	}

	public static class Chartboost
	{
		static HashSet<string> cached = new HashSet<string> ();
		public static bool hasInterstitial (string location) => cached.Contains (location);

		public static void cacheInterstitial (string location)
		{
			cached.Add (location);
			Console.WriteLine ("Chartboost interstitial cached");
		}

		public static void showInterstitial (string location)
		{
			cached.Remove (location);
			Console.WriteLine ("Chartboost interstitial shown");
		}
	}
}
