// Stand-in for the Unity Ads service, not the service: no ad is fetched or shown. A video "plays"
// at once and the callback gets the answer, Finished unless a test's own call sets another.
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
		public static ShowResult answer = ShowResult.Finished;

		public static bool IsReady(string zoneId)
		{
			return true;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("ad: " + zoneId + " " + answer);
			options.resultCallback?.Invoke(answer);
		}
	}
}
