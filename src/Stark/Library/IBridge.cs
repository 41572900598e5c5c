/*
 * Declares the contract for a platform ad bridge: setup, a consent flag, and interstitial, reward
 * and banner ads, each with a load-listener setter, load call, readiness check, show-listener
 * setter and show call, plus teardown.
 */
using System;
using UnityEngine;

namespace Stark.Library
{
    public interface IBridge
    {
        void Init();
        
        void SetStarkConsentEnable(bool enable);
        bool GetStarkConsentEnable();
        
        /// <summary>
        /// Load failures pass a string to the failure callback.
        /// </summary>
        void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail);
        void LoadInterstitialAd();
        bool IsInterstitialAdReady();
        void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed);
        void ShowInterstitialAd();

        void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail);
        void LoadRewardAd();
        bool IsRewardAdReady();
        /// <summary>
        /// Reward ads add a fourth callback, onAdReward.
        /// </summary>
        void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward);
        void ShowRewardAd();

        void SetLoadBannerAdListener(Action onSuccess, Action<string> onFail);
        void LoadBannerAd();
        bool IsBannerAdReady();
        void SetShowBannerAdListener(Action onAdImpressed, Action onAdClicked);
        /// <summary>
        /// Banners take a position when shown and are the only ad kind with a hide call.
        /// </summary>
        void ShowBannerAd(BannerAdPosition bannerAdPosition);
        void HideBannerAd();

        void Destroy();
    }
}
