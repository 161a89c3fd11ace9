// Stand-in for the Heyzap ad SDK: no ad network is reachable here, so no ad is available and Show
// prints that none was shown, unless a test's own call sets testAdsAvailable; then Show prints the
// ad and reports a rewarded video watched to the end to the listener set.
using System;

namespace Heyzap
{
	public class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		/// <summary>Stand-in only: set by tests, never by the game.</summary>
		public static bool testAdsAvailable;
		static AdDisplayListener listener;

		public static bool IsAvailable() { return testAdsAvailable; }
		public static void Fetch() { }
		public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

		public static void Show()
		{
			Console.WriteLine(testAdsAvailable ? "Heyzap stand-in: rewarded video shown" : "Heyzap stand-in: no rewarded video shown");
			if (testAdsAvailable && listener != null)
				listener("incentivized_result_complete", "");
		}
	}

	public class HZInterstitialAd
	{
		public static void Show()
		{
			Console.WriteLine(HZIncentivizedAd.testAdsAvailable ? "Heyzap stand-in: interstitial shown" : "Heyzap stand-in: no interstitial shown");
		}
	}

	public class HZBannerAd
	{
		public static void Show() { Console.WriteLine("Heyzap stand-in: no banner shown"); }
		public static void Hide() { Console.WriteLine("Heyzap stand-in: banner hidden"); }
	}
}
