// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is ever available.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Finished }

	public static class Advertisement
	{
		// Test-only: a test sets this so that its own next ad is available and finishes. Nothing else sets it.
		public static bool TestNextAdAvailable;

		public static bool IsReady()
		{
			return TestNextAdAvailable;
		}

		public static void Show(Action<ShowResult> resultCallback)
		{
			ShowResult result = TestNextAdAvailable ? ShowResult.Finished : ShowResult.Failed;
			TestNextAdAvailable = false;
			resultCallback(result);
		}
	}
}
