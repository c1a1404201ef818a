// Stand-in for UnityEngine.Social (the sign-in service, Google Play Games behind it, is not rebuilt):
// it keeps each achievement and score report it receives and answers through the callback.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>Every report received, in order: "progress id 100" or "score board 1234". Not a Unity API.</summary>
        public static readonly List<string> Reports = new List<string>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Reports.Add("progress " + achievementID + " " + progress);
            Engine.Report("achievement: " + achievementID + " " + progress);
            if (callback != null) callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Reports.Add("score " + board + " " + score);
            Engine.Report("score: " + board + " " + score);
            if (callback != null) callback(true);
        }
    }
}
