// Stand-in for Unity Ads: ready from the start unless AdStandIn.NoFill; a show finishes at once.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady()
		{
			return !AdStandIn.NoFill;
		}

		public static bool IsReady(string placementId)
		{
			return !AdStandIn.NoFill;
		}

		public static void Show()
		{
			if (IsReady())
			{
				Debug.Log("Unity Ads video shown");
			}
		}

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = ShowResult.Failed;
			if (IsReady(placementId))
			{
				Debug.Log("Unity Ads " + placementId + " shown");
				// Always Finished here; a real video can also end Skipped.
				result = ShowResult.Finished;
			}
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(result);
			}
		}
	}
}
