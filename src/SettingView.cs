/*
 * Settings panel with sound and music toggles, a personalized-ad switch, a start button and a
 * close button. Each toggle is a pair of on/off buttons with exactly one visible; clicking the
 * visible one swaps them, saves the new value through PlayerPrefsTool and applies it through
 * PlaySoundManager. Opening the panel shows GameManager's VideoFrame and starts PlayerController
 * playback, and closing hides the frame and stops playback. The start button opens QuestDataView
 * without closing this panel.
 */
using GameCenter.Util;
using GameCenter.Video;
using LocalModels.Bean;
using UnityEngine;


public class SettingView : ViewBase {

    private UIButton btnYes;
    private UIButton btnNo;
    private UIButton btnClose;
    private UIButton btnStart;
    private UIButton btnADs;
    private GameObject OK;

    #region 生命周期

    /// <summary>
    /// Index 0 is the on button and index 1 the off button. Only the button that matches the
    /// current setting is active.
    /// </summary>
    private UIButton[] btnSounds = new UIButton[2];
    private UIButton[] btnMusic = new UIButton[2];

    protected override void InitView() {
        base.InitView();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        btnStart = transform.Find("GroupButton/btnStart").GetComponent<UIButton>();
        btnSounds[0] = transform.Find("GroupInfo/item1/btn_on").GetComponent<UIButton>();
        btnSounds[1] = transform.Find("GroupInfo/item1/btn_off").GetComponent<UIButton>();
        btnMusic[0] = transform.Find("GroupInfo/item2/btn_on").GetComponent<UIButton>();
        btnMusic[1] = transform.Find("GroupInfo/item2/btn_off").GetComponent<UIButton>();
        btnADs = transform.Find("GroupInfo/item3/btn_on").GetComponent<UIButton>();
        OK = transform.Find("GroupInfo/item3/btn_on/OK").gameObject;
        // A preference that was never saved reads as true, so a fresh install starts with sound
        // and music on and the btn_on buttons shown.
        bool sound = PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Sound, true);
        bool music = PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Music, true);
        btnSounds[0].gameObject.SetActive(sound);
        btnSounds[1].gameObject.SetActive(!sound);
        btnMusic[0].gameObject.SetActive(music);
        btnMusic[1].gameObject.SetActive(!music);
        // These handlers are bound here rather than in OnRegisterEvent. Clicking the on button
        // turns the setting off: the pair swaps, false is saved, and PlaySoundManager applies it
        // at once.
        btnSounds[0].onClick.Add(new EventDelegate(() => {
            btnSounds[0].gameObject.SetActive(false);
            btnSounds[1].gameObject.SetActive(true);
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Option_Sound, false);
            PlaySoundManager.Instance.SetSound(false);
        }));
        btnSounds[1].onClick.Add(new EventDelegate(() => {
            btnSounds[0].gameObject.SetActive(true);
            btnSounds[1].gameObject.SetActive(false);
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Option_Sound, true);
            PlaySoundManager.Instance.SetSound(true);
        }));
        btnMusic[0].onClick.Add(new EventDelegate(() => {
            btnMusic[0].gameObject.SetActive(false);
            btnMusic[1].gameObject.SetActive(true);
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Option_Music, false);
            PlaySoundManager.Instance.SetMusic(false);
        }));
        btnMusic[1].onClick.Add(new EventDelegate(() => {
            btnMusic[0].gameObject.SetActive(true);
            btnMusic[1].gameObject.SetActive(false);
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Option_Music, true);
            PlaySoundManager.Instance.SetMusic(true);
        }));
        // The OK tick mirrors the SDK's stored consent. Each click flips the tick and writes its
        // new state back, so the visible tick and the SDK value stay equal.
        OK.SetActive(MachbirdSDK.IsPersonalizedAdAgree());
        btnADs.onClick.Add(new EventDelegate(() => {
            OK.SetActive(!OK.activeSelf);
            MachbirdSDK.SetPersonalizedAdAgree(OK.activeSelf);
        }));
    }

    public override void OnRegisterEvent() {
        base.OnRegisterEvent();
        // The close button is wired to OnBtnNoClick and the start button to OnBtnYesClick.
        btnClose.onClick.Add(new EventDelegate(OnBtnNoClick));
        btnStart.onClick.Add(new EventDelegate(OnBtnYesClick));
    }

    public override void OnCancelEvent() {
        base.OnCancelEvent();
    }

    #endregion

    #region 事件处理

    private void OnBtnYesClick() {
        SingletonSelf<ViewManager>.GetSingleton().OpenView<QuestDataView>("QuestDataView");
    }

    private void OnBtnNoClick() {
        OnClose();
    }

    #endregion

    public override void OnClose() {
        base.OnClose();
        // Undoes OnOpen by hiding the video frame and stopping the player that OnOpen started.
        GameManager.Instance.VideoFrame.SetActive(false);
        Singleton<PlayerController>.Instance.StopPlay();
    }

    public override void OnOpen() {
        base.OnOpen();
        GameManager.Instance.VideoFrame.SetActive(true);
        Singleton<PlayerController>.Instance.Play();
    }

    public override string GetViewName() {
        return "SettingView";
    }
}
