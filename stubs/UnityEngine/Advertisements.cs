// A stand-in for Unity Ads (UnityEngine.Advertisements): no ad service is reached; an ad is always ready, Show prints
// its placement on the console and reports it finished.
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

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Ad shown: " + placementId);
            // Calls back at once, inside Show, unlike Unity, which waits until the ad closes.
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
