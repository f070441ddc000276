// Stand-ins for the two ad plugins: a video ad that runs to its end at once (a test may make the
// next one skipped or failed), and an interstitial that is only printed.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;
        static ShowResult next = ShowResult.Finished;

        public static void Initialize(string appId) { initialized = true; Debug.Log("[ads] initialized"); }
        public static bool isReady() { return initialized; }
        public static void Show(string zoneId, ShowOptions options)
        {
            ShowResult r = next;
            next = ShowResult.Finished;
            Debug.Log("[ads] video ad: " + r);
            if (options != null && options.resultCallback != null) options.resultCallback(r);
        }

        /// <summary>For tests: how the next ad ends.</summary>
        public static void SetNextResult(ShowResult r) { next = r; }
    }
}

public static class AdMobPlugin
{
    public static void CreateInterstitialsAD(string id) { Debug.Log("[ads] interstitial shown"); }
}
