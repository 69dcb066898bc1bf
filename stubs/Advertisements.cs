// Stand-in for the ads service (UnityEngine.Advertisements): an ad is always ready, and showing
// one hands ShowResult.Finished to its callback on the next frame. No ads are shown.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId) { return true; }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Engine.Later(() => showOptions.resultCallback?.Invoke(ShowResult.Finished));
		}
	}
}
