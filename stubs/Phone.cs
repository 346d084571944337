// Stand-ins for two services of the phone: the ad service (UnityEngine.Advertisements), which
// shows nothing, records the zone shown and reports every ad as watched to the end; and the
// Android plug-in CodX.Android.AndroidCommons, whose vibrator records the last length asked for.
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
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized;

        /// <summary>The zone of the last ad shown, and how many were shown.</summary>
        public static string lastShownZone;
        public static int shownCount;

        public static void Initialize(string gameId) { isInitialized = true; }

        public static bool IsReady(string placementId) { return isInitialized; }

        public static void Show(string placementId, ShowOptions options)
        {
            lastShownZone = placementId;
            shownCount++;
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace CodX.Android
{
    public static class AndroidCommons
    {
        public static bool initialized;

        /// <summary>The length of the last vibration in milliseconds; null before any.</summary>
        public static long? lastVibration;

        public static void Init() { initialized = true; }

        public static void Vibrate(long milliseconds) { lastVibration = milliseconds; }
    }
}
