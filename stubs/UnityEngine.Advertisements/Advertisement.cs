// Stand-in for the Unity Ads package (an ad service is not rebuilt): an ad is always ready, and a
// view answers the caller's callback with Finished unless a test sets another result.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed = 0, Skipped = 1, Finished = 2 }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>What the next views answer; only a test sets another. Not an Ads API.</summary>
        public static ShowResult NextResult = ShowResult.Finished;

        public static bool IsReady() { return true; }

        public static void Show(string placementId, ShowOptions options)
        {
            Engine.Report("ad: " + placementId + " shown, " + NextResult);
            if (options != null && options.resultCallback != null) options.resultCallback(NextResult);
        }
    }
}
