// Stand-ins for the plug-ins: Standard Assets' AutoCam, the Google Mobile Ads and Unity Ads SDKs,
// the Facebook SDK and Google Play Games. The ad stand-ins print what they would show.
using System;
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    /// <summary>A camera rig that stays on its target.</summary>
    public class AutoCam : MonoBehaviour
    {
        public Transform Target { get; set; }
        void LateUpdate()
        {
            if (Target != null) transform.position = Target.position;
        }
    }
}

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static string appId;
        public static void Initialize(string appId) => MobileAds.appId = appId;
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string unitId;
        bool loaded;
        public InterstitialAd(string adUnitId) { unitId = adUnitId; }
        public void LoadAd(AdRequest request) => loaded = true;
        /// <summary>A loaded ad is shown once.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("interstitial shown: " + unitId);
        }
        public void Destroy() => loaded = false;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized;
        public static void Initialize(string gameId) => isInitialized = true;
        public static void Show(string placementId)
        {
            if (isInitialized) Console.WriteLine("video shown: " + placementId);
        }
    }
}

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized;
        public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse) => IsInitialized = true;
    }
}

namespace GooglePlayGames
{
    /// <summary>Makes Social the Google Play sign-in; here Social already is the stand-in.</summary>
    public static class PlayGamesPlatform
    {
        public static void Activate() { }
    }
}
