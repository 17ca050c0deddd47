// Stand-in for Unity Ads: ready once initialized, and every ad shown plays to the end, its result
// coming in the next frame.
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
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Engine.Later(() => options.resultCallback?.Invoke(ShowResult.Finished));
        }

        internal static void Reset()
        {
            initialized = false;
        }
    }
}
