// Stand-in of the Unity Ads service (not the service): no ad is fetched or shown; a shown ad is
// logged and a rewarded one reports Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        // Whether an ad is ready; the host or a test may turn it off.
        public static bool ready = true;

        public static bool IsReady() => ready;
        public static bool IsReady(string placementId) => ready;

        public static void Show() => Debug.Log("Advertisement: interstitial shown");

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Advertisement: " + placementId + " shown");
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
