// Ad service stand-in, not the ad service: nothing is shown. It is always supported and ready,
// Initialize does nothing, and Show logs the placement and calls resultCallback with Finished, or with
// the result that a test set (host side).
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
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>Host side: what the next Show reports; Host.Reset puts back Finished.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode)
        {
        }

        public static bool IsReady() => true;

        public static bool IsReady(string placementId) => true;

        public static void Show() => Show("", null);

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement.Show " + placementId);
            options?.resultCallback?.Invoke(result);
        }
    }
}
