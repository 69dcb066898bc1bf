// Stand-in for the ads service (UnityEngine.Advertisements): an ad is always ready, and showing
// one hands its result, Finished unless a test's own call sets another, to its callback on the
// next frame. No ads are shown.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady(string placementId) { return true; }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			ShowResult shown = result;
			Engine.Later(() => showOptions.resultCallback?.Invoke(shown));
		}
	}
}
