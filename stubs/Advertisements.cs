// Stand-in for the Unity Ads service: no ad is shown; a shown video reports Finished, as one watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		// UNITY_ADS_READY=0 makes no placement ready, so the caller's fallback can run.
		public static bool IsReady(string placementId) => Environment.GetEnvironmentVariable("UNITY_ADS_READY") != "0";

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads shows " + placementId);
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
