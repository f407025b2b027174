// Stand-in for the GSS ad SDK: there is no ad server here, so the configuration call made when a
// network delegate wakes fails, and each ad asked for is only shown on the output.
using UnityEngine;

namespace GssAdSdk
{
	public static class TenlogixAds
	{
		public static void init(string data) { Debug.Log("GssAdSdk: init(" + (data ?? "null") + ")"); }

		public static void getInterestitial(string placement) { Debug.Log("GssAdSdk: interstitial " + placement); }

		public static void onApplicationQuit() { Debug.Log("GssAdSdk: application quit"); }
	}

	public abstract class GSSNetworkHandlerDelegate : MonoBehaviour
	{
		void Awake()
		{
			Debug.Log("GssAdSdk: ad configuration asked");
			NetworkCallFailure("no ad server");
		}

		public abstract void NetworkCallSuccess(string data);

		public abstract void NetworkCallFailure(string errorMsg);
	}
}

public static class AlternateAdCall
{
	public static void CallInterstitialAd(string placement) { GssAdSdk.TenlogixAds.getInterestitial(placement); }
}
