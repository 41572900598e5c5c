// Stand-in for the Stark ad platform (its SDK is not available here): an IBridge whose ads play at
// once, with no network and nothing shown. A load succeeds at once unless the device has no network
// (Application.internetReachability == NotReachable). An ad is ready while loaded and the network is
// there; showing an interstitial or reward ad uses it up until it is loaded again. Every step is
// logged "[ad] ...". The game sets no load listeners and uses no banner: those members do nothing.
using System;
using Stark.Library;
using UnityEngine;

namespace Stark
{
    public class StarkAdBridge : IBridge
    {
        private bool consent = true;

        private bool interstitialLoaded;
        private Action interstitialShowed;
        private Action interstitialClosed;

        private bool rewardLoaded;
        private Action rewardShowed;
        private Action rewardClosed;
        private Action rewardEarned;

        public void Init()
        {
            Debug.Log("[ad] init");
        }

        public void SetStarkConsentEnable(bool enable)
        {
            consent = enable;
        }

        public bool GetStarkConsentEnable()
        {
            return consent;
        }

        // Interstitial

        public void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail)
        {
        }

        public void LoadInterstitialAd()
        {
            if (!CanLoad("interstitial"))
                return;
            interstitialLoaded = true;
            Debug.Log("[ad] interstitial loaded");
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
        }

        public void LoadRewardAd()
        {
            if (!CanLoad("reward"))
                return;
            rewardLoaded = true;
            Debug.Log("[ad] reward loaded");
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
        }

        public void LoadBannerAd()
        {
        }

        public bool IsBannerAdReady()
        {
            return false;
        }

        public void SetShowBannerAdListener(Action onAdImpressed, Action onAdClicked)
        {
        }

        public void ShowBannerAd(BannerAdPosition bannerAdPosition)
        {
        }

        public void HideBannerAd()
        {
        }

        public void Destroy()
        {
        }

        private static bool IsReachable()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        /// <summary>False, after logging it, when there is no network to load with.</summary>
        private static bool CanLoad(string kind)
        {
            if (IsReachable())
                return true;
            Debug.Log("[ad] " + kind + " load failed: no network");
            return false;
        }

        private static void Call(Action action)
        {
            if (action != null)
                action();
        }
    }
}
