// Stand-in for the ad service (UnityEngine.Advertisements): no ad is shown; the result reaches the
// callback on the next frame, Finished unless the host or a test set another for the next ad.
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
        static bool initialized;
        static Action<ShowResult> pending;

        // How the next ad ends.
        public static ShowResult NextResult = ShowResult.Finished;

        public static void Initialize(string gameId) { initialized = true; }

        public static bool IsReady(string placementId) { return initialized; }

        public static void Show(string placementId, ShowOptions options)
        {
            pending = options != null && options.resultCallback != null ? options.resultCallback : (r => { });
        }

        internal static void Deliver()
        {
            if (pending == null) return;
            Action<ShowResult> callback = pending;
            ShowResult result = NextResult;
            pending = null;
            NextResult = ShowResult.Finished;
            Player.Run(() => callback(result));
        }

        internal static void Reset()
        {
            initialized = false;
            pending = null;
            NextResult = ShowResult.Finished;
        }
    }
}
