/*
 * Shows a one-button reward popup. ShowReward opens the view through ViewManager, then Show fills
 * the icon and label, plays a sound and keeps a callback. Pressing the button runs that callback
 * at most once, clears it and closes the view. OnOpen and OnClose keep the static isOpen flag in
 * step, and other code can read it.
 */
using System;
using LocalModels.Bean;
using UnityEngine;

public class RewardView : ViewBase {
    /// <summary>
    /// Set in OnOpen and cleared in OnClose. Because it is static, it reflects the last RewardView
    /// opened or closed rather than one particular instance.
    /// </summary>
    public static bool isOpen;
    private UISprite picRewardIcon;
    private UILabel lblRewardName;
    private UIButton btnReward;

    #region 外部接口
    /// <summary>
    /// Show writes to the label and sprite that InitView looks up, so the view that OpenView
    /// returns must already be initialised.
    /// </summary>
    public static void ShowReward(string iconName, string text, Action clickEvent) {
        RewardView view =
            SingletonSelf<ViewManager>.GetSingleton().OpenView<RewardView>("RewardView");
        view.Show(iconName, text, clickEvent);
    }
    #endregion

    #region 生命周期

    protected override void InitView() {
        base.InitView();
        btnReward = transform.Find("btnReward").GetComponent<UIButton>();
        picRewardIcon = transform.Find("RewardItem/picItemIcon").GetComponent<UISprite>();
        lblRewardName = transform.Find("RewardItem/lblItemNum").GetComponent<UILabel>();
    }

    public override void OnRegisterEvent() {
        base.OnRegisterEvent();
        btnReward.onClick.Add(new EventDelegate(OnBtnRewardClick));
    }

    public override void OnCancelEvent() {
        base.OnCancelEvent();
        btnReward.onClick.Clear();
    }

    public override void OnOpen() {
        base.OnOpen();
        isOpen = true;
    }

    public void Show(string iconName, string text, Action clickEvent) {
        PlaySoundManager.Instance.PlayAudio("get_Reward");
        this.clickEvent = clickEvent;
        lblRewardName.text = text;
        picRewardIcon.spriteName = iconName;
    }

    public override void OnClose() {
        base.OnClose();
        isOpen = false;
    }

    private Action clickEvent;

    #endregion

    #region 事件处理

    private void OnBtnRewardClick() {
        if (clickEvent != null) {
            clickEvent();
            // Clearing the callback before closing means a second click, or reuse of this view
            // without a new Show, does not grant the same reward again.
            clickEvent = null;
        }

        OnClose();
    }

    #endregion


    public override string GetViewName() {
        return string.Empty;
    }
}
