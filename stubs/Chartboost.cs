// Stand-in for the Chartboost SDK: only keeps the auto-cache flag the game sets.
namespace ChartboostSDK
{
	public class Chartboost
	{
		public static bool autoCacheAds;
		public static void setAutoCacheAds(bool autoCache) { autoCacheAds = autoCache; }
	}
}
