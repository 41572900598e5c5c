/*
 * Owns the ad bridge and routes reward-video results to the view that asked for them. ShowRewardAd
 * records the trigger and disables the calling button. The reward callback clears the trigger,
 * re-enables the button, logs the event and calls DoReward on the view matched to the trigger. The
 * close callback re-enables the button and preloads the next video. The event and quest loggers
 * only write to the Unity log.
 */
using Stark;
using Stark.Library;
using UnityEngine;
using ZALBEDORPoints;

/// <summary>
/// 广告与打点：激励视频的奖励按来源交给对应界面，插屏由 GameManager 按次数请求。
/// </summary>
public class SDKManager : MonoBehaviour
{
    public static SDKManager Instance;
    private IBridge bridge;
    /// <summary>
    /// The trigger of the reward ad asked for; null when none waits.
    /// </summary>
    private ADTrigger? rewardTrigger;
    private UIButton rewardButton;

    void Awake()
    {
        Instance = this;
        bridge = new StarkAdBridge();
        bridge.Init();
        bridge.SetShowRewardAdListener(null, null, OnRewardAdClosed, OnRewardAdReward);
        // In the slot where the reward listener takes OnRewardAdClosed, this passes the call that
        // loads the next interstitial.
        bridge.SetShowInterstitialAdListener(null, null, bridge.LoadInterstitialAd);
        bridge.LoadRewardAd();
        bridge.LoadInterstitialAd();
    }

    public void ShowRewardAd(ADTrigger trigger, UIButton button)
    {
        if (!bridge.IsRewardAdReady())
        {
            // Asks for the next one, so a later try may find it ready.
            bridge.LoadRewardAd();
            ViewTools.ShowNoAD();
            return;
        }
        rewardTrigger = trigger;
        rewardButton = button;
        // The button stays disabled until the ad closes, pays out or is dropped, so it cannot be
        // tapped twice meanwhile.
        if (button != null)
            button.isEnabled = false;
        LogEvent("video_show", trigger.ToString());
        bridge.ShowRewardAd();
    }

    /// <summary>
    /// Drops a reward ad that was asked for and has not been shown yet.
    /// </summary>
    public void StopShowRewardAD(bool isStop)
    {
        if (isStop && rewardTrigger != null)
        {
            rewardTrigger = null;
            ReleaseButton();
        }
    }

    public bool IsInterstitialReady()
    {
        return bridge.IsInterstitialAdReady();
    }

    public void ShowInterstitial()
    {
        if (bridge.IsInterstitialAdReady())
        {
            LogEvent("interstitial_show", string.Empty);
            bridge.ShowInterstitialAd();
        }
        else
        {
            bridge.LoadInterstitialAd();
        }
    }

    private void OnRewardAdReward()
    {
        // A reward with no pending trigger, for example after StopShowRewardAD dropped it, grants
        // nothing.
        if (rewardTrigger == null)
            return;
        ADTrigger trigger = rewardTrigger.Value;
        // The trigger is cleared before any DoReward runs, so one request grants at most one
        // reward.
        rewardTrigger = null;
        ReleaseButton();
        LogEvent("video_reward", trigger.ToString());
        ViewManager viewManager = SingletonSelf<ViewManager>.GetSingleton();
        switch (trigger)
        {
            case ADTrigger.Upgrade:
                viewManager.GetView<BuyLevelUpView>("BuyLevelUpView").DoReward();
                break;
            case ADTrigger.Getdragon:
                viewManager.GetView<ShopView>("ShopView").DoReward();
                break;
            case ADTrigger.Box_egg:
            // Both box triggers reward through the same view.
            case ADTrigger.Box_gold:
                viewManager.GetView<TreasureBoxView>("TreasureBoxView").DoReward();
                break;
        }
    }

    private void OnRewardAdClosed()
    {
        ReleaseButton();
        bridge.LoadRewardAd();
    }

    private void ReleaseButton()
    {
        if (rewardButton != null)
            rewardButton.isEnabled = true;
        rewardButton = null;
    }

    /// <summary>
    /// 打点
    /// </summary>
    public static void LogEvent(string name, string value)
    {
        Debug.Log(string.Format("[event] {0} {1}", name, value));
    }

    public static void LogQuest(int id, QuestStatus status, QuestType type, string name)
    {
        Debug.Log(string.Format("[quest] {0} {1} {2} {3}", id, status, type, name));
    }
}
