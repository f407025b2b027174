// Stand-in for the Android billing plug-in: there is no store here, so a purchase asked for is
// only shown on the output; nothing is paid and the listener is never called back.
using UnityEngine;

namespace GSSAndroidInApp
{
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful(string id);
	}

	public static class AndroidInAppPurchases
	{
		public static void PurchaseItem(string sku, IinAppPurchaseEvents listener)
		{
			Debug.Log("billing: purchase of " + sku + " asked, not paid");
		}
	}
}
