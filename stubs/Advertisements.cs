// Stand-in for the Unity Ads service, which is not here: it shows nothing and prints what it is asked.
using System;

namespace UnityEngine.Advertisements {
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement {
        // A test may set this false: no video is then ready.
        public static bool ready = true;

        public static bool IsReady() {
            return ready;
        }

        // The video "plays" at once and is watched to the end.
        public static void Show(string placementId, ShowOptions options) {
            Console.WriteLine("Advertisement: shows video " + placementId + ", finished");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
