// Stand-in for Unity Ads (UnityEngine.Advertisements). Whether a video is ready and whether the player skips it
// are the stand-in's state; Show plays the video and reports the result to the callback.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool ready;
		public static bool playerSkips;
		public static readonly List<string> shown = new List<string>();

		public static bool IsReady(string placementId) => ready;

		public static void Show(string placementId, ShowOptions options = null)
		{
			var result = !ready ? ShowResult.Failed : playerSkips ? ShowResult.Skipped : ShowResult.Finished;
			shown.Add(placementId + ": " + result);
			Debug.Log("Advertisement: " + placementId + " " + result);
			options?.resultCallback?.Invoke(result);
		}
	}
}
