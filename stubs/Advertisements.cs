// Stand-in for Unity Ads (UnityEngine.Advertisements), not the ad service: no ad is fetched;
// Show() prints a line and counts it.
using System;

namespace UnityEngine.Advertisements {
    public static class Advertisement {
        private static bool initialized;
        public static int shown { get; private set; }

        public static void Initialize(string gameId, bool testMode) {
            initialized = true;
        }

        public static bool IsReady() {
            return initialized;
        }

        public static void Show() {
            shown++;
            Console.WriteLine("[an ad was shown]");
        }

        internal static void Reset() {
            initialized = false;
            shown = 0;
        }
    }
}
