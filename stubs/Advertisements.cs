// Stand-in for the ad service (UnityEngine.Advertisements): it plays no ad. IsReady and the result
// that Show hands to the callback are what the host set in ready and result.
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
        public static bool ready;
        public static ShowResult result = ShowResult.Failed;

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions showOptions) => showOptions.resultCallback?.Invoke(result);
    }
}
