// Stand-in for the Heyzap ad SDK, which can't be had here: it shows no ad, and each call that would
// show something prints one line of what would appear.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 1;
        static string openAd;

        public static void Start(string publisherId, int flags) => Debug.Log($"ads: started for {publisherId}");

        /// <summary>True only while a shown ad is open, and closes it.</summary>
        public static bool OnBackPressed()
        {
            if (openAd == null) return false;
            Debug.Log($"ads: {openAd} closed");
            openAd = null;
            return true;
        }

        public static void ShowMediationTestSuite() => Debug.Log("ads: mediation test suite");

        internal static void Fetch(string kind, out bool fetched)
        {
            fetched = true;
            Debug.Log($"ads: {kind} fetched");
        }

        internal static void Show(string kind, ref bool fetched)
        {
            if (!fetched)
            {
                Debug.Log($"ads: no {kind} fetched");
                return;
            }
            fetched = false;
            openAd = kind;
            Debug.Log($"ads: {kind} shown");
        }
    }

    public static class HZInterstitialAd
    {
        static bool fetched;

        public static void Fetch() => HeyzapAds.Fetch("interstitial", out fetched);

        public static void Show() => HeyzapAds.Show("interstitial", ref fetched);
    }

    public static class HZVideoAd
    {
        static bool fetched;

        public static void Fetch() => HeyzapAds.Fetch("video", out fetched);

        public static void Show() => HeyzapAds.Show("video", ref fetched);

        public static bool IsAvailable() => fetched;
    }

    public class HZBannerShowOptions
    {
        public const string POSITION_TOP = "top";
        public string Position;
    }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions options) => Debug.Log($"ads: banner shown at the {options.Position}");
    }
}
