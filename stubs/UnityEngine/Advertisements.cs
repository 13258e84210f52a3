// Stand-in for the Unity Ads service: a blank ad that reports at once the result the host chose.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized;
        public static bool isShowing => false;

        /// <summary>What the next ad reports; the host's choice, not Unity's.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static bool isReady(string placementId) => isInitialized;

        public static void Show(string placementId, ShowOptions showOptions) => showOptions.resultCallback(result);
    }
}
