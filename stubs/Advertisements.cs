// Stand-in for the Unity Ads service (UnityEngine.Advertisements): it prints what it is asked. A shown
// ad stays on screen until the host says how the player left it (watched to the end or skipped);
// then the result goes to the caller's resultCallback.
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
		private static bool initialized;
		private static ShowOptions showing;

		public static bool isShowing { get { return showing != null; } }

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
			EngineHost.Print("Ads: initialized for " + gameId);
		}

		public static bool IsReady(string placementId = null) { return initialized && !isShowing; }

		public static void Show(string placementId, ShowOptions options)
		{
			showing = options;
			EngineHost.Print("Ads: showing an ad");
		}

		/// <summary>The host's part: the player watched the ad to its end, or skipped it.</summary>
		public static void End(ShowResult result)
		{
			ShowOptions options = showing;
			if (options == null) return;
			showing = null;
			EngineHost.Print("Ads: ad " + result);
			if (options.resultCallback != null) options.resultCallback(result);
		}

		internal static void Restart()
		{
			initialized = false;
			showing = null;
		}
	}
}
