// Stand-in for the Stark ad platform (its SDK is not available here): an IBridge whose ads play at
// once, with no network and nothing shown. A load succeeds at once unless the device has no network
// (Application.internetReachability == NotReachable), then it fails with "no network". An ad is
// ready while loaded and the network is there; showing an interstitial or reward ad uses it up
// until it is loaded again. A banner stays loaded when shown or hidden. Every step is logged "[ad] ...".
using System;
using Stark.Library;
using UnityEngine;

namespace Stark
{
    public class StarkAdBridge : IBridge
    {
        private bool consent = true;

        private bool interstitialLoaded;
        private Action interstitialLoadSuccess;
        private Action<string> interstitialLoadFail;
        private Action interstitialShowed;
        private Action interstitialClosed;

        private bool rewardLoaded;
        private Action rewardLoadSuccess;
        private Action<string> rewardLoadFail;
        private Action rewardShowed;
        private Action rewardClosed;
        private Action rewardEarned;

        private bool bannerLoaded;
        private bool bannerShown;
        private Action bannerLoadSuccess;
        private Action<string> bannerLoadFail;
        private Action bannerImpressed;

        public void Init()
        {
            Debug.Log("[ad] init");
        }

        public void SetStarkConsentEnable(bool enable)
        {
            consent = enable;
            Debug.Log("[ad] consent " + (enable ? "on" : "off"));
        }

        public bool GetStarkConsentEnable()
        {
            return consent;
        }

        // Interstitial

        public void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail)
        {
            interstitialLoadSuccess = onSuccess;
            interstitialLoadFail = onFail;
        }

        public void LoadInterstitialAd()
        {
            if (!CanLoad("interstitial", interstitialLoadFail))
                return;
            interstitialLoaded = true;
            Loaded("interstitial", interstitialLoadSuccess);
        }

        public bool IsInterstitialAdReady()
        {
            return interstitialLoaded && IsReachable();
        }

        public void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed)
        {
            interstitialShowed = onAdShowed;
            interstitialClosed = onAdClosed;
        }

        public void ShowInterstitialAd()
        {
            if (!IsInterstitialAdReady())
            {
                Debug.Log("[ad] interstitial not ready");
                return;
            }
            interstitialLoaded = false;
            Debug.Log("[ad] interstitial shown");
            Call(interstitialShowed);
            Debug.Log("[ad] interstitial closed");
            Call(interstitialClosed);
        }

        // Reward

        public void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail)
        {
            rewardLoadSuccess = onSuccess;
            rewardLoadFail = onFail;
        }

        public void LoadRewardAd()
        {
            if (!CanLoad("reward", rewardLoadFail))
                return;
            rewardLoaded = true;
            Loaded("reward", rewardLoadSuccess);
        }

        public bool IsRewardAdReady()
        {
            return rewardLoaded && IsReachable();
        }

        public void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward)
        {
            rewardShowed = onAdShowed;
            rewardClosed = onAdClosed;
            rewardEarned = onAdReward;
        }

        public void ShowRewardAd()
        {
            if (!IsRewardAdReady())
            {
                Debug.Log("[ad] reward not ready");
                return;
            }
            rewardLoaded = false;
            Debug.Log("[ad] reward shown");
            Call(rewardShowed);
            Debug.Log("[ad] reward earned");
            Call(rewardEarned);
            Debug.Log("[ad] reward closed");
            Call(rewardClosed);
        }

        // Banner

        public void SetLoadBannerAdListener(Action onSuccess, Action<string> onFail)
        {
            bannerLoadSuccess = onSuccess;
            bannerLoadFail = onFail;
        }

        public void LoadBannerAd()
        {
            if (!CanLoad("banner", bannerLoadFail))
                return;
            bannerLoaded = true;
            Loaded("banner", bannerLoadSuccess);
        }

        public bool IsBannerAdReady()
        {
            return bannerLoaded && IsReachable();
        }

        public void SetShowBannerAdListener(Action onAdImpressed, Action onAdClicked)
        {
            bannerImpressed = onAdImpressed;
        }

        public void ShowBannerAd(BannerAdPosition bannerAdPosition)
        {
            if (!IsBannerAdReady())
            {
                Debug.Log("[ad] banner not ready");
                return;
            }
            bannerShown = true;
            Debug.Log("[ad] banner shown at " + bannerAdPosition);
            Call(bannerImpressed);
        }

        public void HideBannerAd()
        {
            if (!bannerShown)
                return;
            bannerShown = false;
            Debug.Log("[ad] banner hidden");
        }

        public void Destroy()
        {
            interstitialLoaded = false;
            rewardLoaded = false;
            bannerLoaded = false;
            bannerShown = false;
            Debug.Log("[ad] destroyed");
        }

        private static bool IsReachable()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        /// <summary>False, after telling onFail, when there is no network to load with.</summary>
        private static bool CanLoad(string kind, Action<string> onFail)
        {
            if (IsReachable())
                return true;
            Debug.Log("[ad] " + kind + " load failed: no network");
            if (onFail != null)
                onFail("no network");
            return false;
        }

        private static void Loaded(string kind, Action onSuccess)
        {
            Debug.Log("[ad] " + kind + " loaded");
            Call(onSuccess);
        }

        private static void Call(Action action)
        {
            if (action != null)
                action();
        }
    }
}
