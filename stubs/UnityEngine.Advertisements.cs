// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad service; every placement is ready and every ad plays to its end.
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
        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            // Finishes at once, unlike Unity Ads.
            options.resultCallback(ShowResult.Finished);
        }
    }
}
