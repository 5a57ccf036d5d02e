// Stand-in for Unity IAP (UnityEngine.Purchasing): the store never initialises and every purchase answers unpaid.
using System;

namespace UnityEngine.Purchasing
{
	public static class StoreService
	{
		// Test-only: a test sets this so that its own next purchase is paid. Nothing else sets it.
		public static bool TestNextPurchasePaid;

		public static bool IsInitialized()
		{
			return false;
		}

		public static string GetLocalizedPrice(string marketId)
		{
			return string.Empty;
		}

		// Answers (marketId, paid) at once.
		public static void Purchase(string marketId, Action<string, bool> onResult)
		{
			bool paid = TestNextPurchasePaid;
			TestNextPurchasePaid = false;
			onResult(marketId, paid);
		}
	}
}
