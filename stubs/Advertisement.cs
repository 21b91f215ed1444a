// Stand-in for Unity Ads: there is no ad network here. IsReady answers true and a shown ad ends
// at once as Failed, unless a test's own call has set the result of the next ad.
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
        /// <summary>The result of the next ad; only tests set it.</summary>
        public static ShowResult? nextResult;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            var result = nextResult ?? ShowResult.Failed;
            nextResult = null;
            showOptions.resultCallback?.Invoke(result);
        }
    }
}
