// Stand-in for the ad network (UnityEngine.Advertisements): there is no network here, so no ad is ever ready
// unless a test's own call makes one ready; a ready ad that is shown counts as watched to the end.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static readonly HashSet<string> ready = new HashSet<string>();

        /// <summary>For tests only: one ad of this placement is ready, or none.</summary>
        public static void SetReadyForTest(string placementId, bool isReady)
        {
            if (isReady) ready.Add(placementId);
            else ready.Remove(placementId);
        }

        public static void Load(string placementId) => Debug.Log("[ads] request " + placementId);

        public static bool IsReady(string placementId) => ready.Contains(placementId);

        public static void Show(string placementId, ShowOptions options = null)
        {
            bool shown = ready.Remove(placementId);
            Debug.Log("[ads] " + placementId + (shown ? " shown" : " not ready"));
            options?.resultCallback?.Invoke(shown ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
