// Stands in for the Unity Ads SDK (UnityEngine.Advertisements): an ad is always ready and a shown ad reports Finished
// to the show's callback at once. A test can make the next shown ad fail or be skipped (Advertisement.nextResult) or
// make ads not ready (Advertisement.ready = false; a show then reports Failed). Each show is recorded and printed.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		/// <summary>Called with the result when the ad ends.</summary>
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>Whether an ad can be shown (true unless a test says otherwise).</summary>
		public static bool ready = true;
		/// <summary>The result the next shown ad reports instead of Finished (used once, then cleared).</summary>
		public static ShowResult? nextResult;
		/// <summary>The zone of each ad shown (or attempted), in order; "" for the default zone.</summary>
		public static readonly List<string> shown = new List<string>();

		public static bool IsReady() { return ready; }
		public static bool IsReady(string zoneId) { return ready; }

		public static void Show() { Show(null, (ShowOptions)null); }

		/// <summary>Shows an ad of the zone: at once reports Finished (or nextResult, or Failed when not ready).</summary>
		public static void Show(string zoneId, ShowOptions options)
		{
			ShowResult result = !ready ? ShowResult.Failed : nextResult ?? ShowResult.Finished;
			nextResult = null;
			shown.Add(zoneId ?? "");
			Debug.Log("Ads: " + (string.IsNullOrEmpty(zoneId) ? "default zone" : zoneId) + " ad " + result);
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
