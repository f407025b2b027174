// Stand-in for the Chartboost ad SDK: there is no ad network here, so caching an interstitial
// caches one at once, and showing it uses it up. Each call is shown on the output.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		static bool cached;

		public static bool hasInterstitial(CBLocation location) { return cached; }

		public static void cacheInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost: interstitial cached");
			cached = true;
		}

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost: interstitial shown");
			cached = false;
		}
	}
}
