// Stand-in for the AMR ads SDK (ad service, not rebuilt): a rewarded video is ready only after the
// caller loads one, and showing it uses it up.
namespace AMR
{
    public static class AMRSDK
    {
        static bool videoReady;

        public static void loadRewardedVideo() => videoReady = true;

        public static bool isRewardedVideoReady() => videoReady;

        public static void showRewardedVideo() => videoReady = false;

        internal static void Reset() => videoReady = false;
    }
}
