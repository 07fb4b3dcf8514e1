// Stand-in for the AMR ads SDK (ad service, not rebuilt): a rewarded video is ready only after the
// caller loads one, and showing it uses it up. FinishVideo is the host's part: the viewer watches
// the shown video to its end, and the callback the game registered is called.
using System;

namespace AMR
{
    public static class AMRSDK
    {
        static bool videoReady, videoShown;
        static Action onRewardedVideoComplete;

        public static void loadRewardedVideo() => videoReady = true;

        public static bool isRewardedVideoReady() => videoReady;

        public static void showRewardedVideo()
        {
            videoShown = videoReady;
            videoReady = false;
        }

        public static void setOnRewardedVideoComplete(Action callback) => onRewardedVideoComplete = callback;

        public static void FinishVideo()
        {
            if (!videoShown) return;
            videoShown = false;
            onRewardedVideoComplete?.Invoke();
        }

        internal static void Reset()
        {
            videoReady = videoShown = false;
            onRewardedVideoComplete = null;
        }
    }
}
