// Stand-in for the Polymer ad SDK: no network and no real ads. A rewarded ad is ready unless the
// environment sets NO_AD=1 or a test clears rewardReady; showing one reports its placement's
// reward at once through UPSDK.UPRewardDidGivenCallback.
using System;

namespace Polymer
{
    public static class PolyBaseApi
    {
        public static bool rewardReady = Environment.GetEnvironmentVariable("NO_AD") != "1";

        public static void initPolyAdSDK(int mode) => Console.WriteLine("ad SDK started");
        public static void setManifestPackageName(string packageName) => Console.WriteLine("ad SDK package " + packageName);
        public static void showBannerAdAtBottom(string placeId) => Console.WriteLine("banner shown at bottom: " + placeId);
        public static bool isRewardReady() => rewardReady;

        public static void showRewardAd(string placeId)
        {
            Console.WriteLine("rewarded ad played: " + placeId);
            UPSDK.UPRewardDidGivenCallback?.Invoke(placeId, "reward");
        }
    }

    public static class UPSDK
    {
        /// <summary>Called with the placement and its reward when a rewarded ad has been watched.</summary>
        public static Action<string, string> UPRewardDidGivenCallback;
    }
}
