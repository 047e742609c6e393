// Stand-in for the Unity Ads service (not the service): it says whether a rewarded ad is ready and
// "shows" one by printing a line. Only what the game calls, plus what the host sets and reads.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>Whether the service has an ad loaded; the host sets it.</summary>
        public static bool ready = true;
        /// <summary>How many ads were shown.</summary>
        public static int shown;
        /// <summary>How the player leaves the next ad; the host sets it.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions options)
        {
            shown++;
            Console.WriteLine("[ad] showing " + placementId);
            options.resultCallback(result);
        }
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public enum ShowResult { Failed, Skipped, Finished }
}
