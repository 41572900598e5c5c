using System;
using System.Collections;
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏入口：建立各管理器、模块与 UI 根节点并打开主界面；每秒结算跑道收益与各项倒计时。
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    /// <summary>
    /// Set while BuyLevelUpView is open.
    /// </summary>
    public static bool isItemLevelUping;

    public GuideView guideView;
    /// <summary>
    /// The cell index of the item being dragged, -1 when none.
    /// </summary>
    public int nowDragindex = -1;
    /// <summary>
    /// The shop's free video dragon is on offer; cleared when taken until videoRewardCd runs out.
    /// </summary>
    public bool isVideoReward = true;
    public int videoRewardCd;
    public bool isShowDiscountPopup;
    public UIAtlas atlas_Dragon;
    public UIAtlas atlas_Dragon_Gray;
    public Texture picBg;
    public GameObject VideoFrame;
    /// <summary>
    /// Icon position of each shop row, by row index.
    /// </summary>
    public List<Vector3> listDrogonPos = new List<Vector3>();

    private float secondTime;
    private int gameTimes;
    private Dictionary<UILabel, Coroutine> dicGoldLabelAni = new Dictionary<UILabel, Coroutine>();

    void Awake()
    {
        Instance = this;
        isItemLevelUping = false;
        EventDispatcher.Instance.Clear();
        LocalModelManager.GetSingleton();
        SingletonSelf<PlayerInfo>.GetSingleton().Load();
        ModuleManager.Init();
        gameObject.AddComponent<PlaySoundManager>();
        gameObject.AddComponent<SDKManager>();

        atlas_Dragon = ResourceManager.Load<UIAtlas>("Atlas/Dragon");
        atlas_Dragon_Gray = ResourceManager.Load<UIAtlas>("Atlas/Dragon_Gray");
        picBg = ResourceManager.Load<Texture>("Texture/picBg");
        for (int i = 0; i < GameConfigSelf.CellMaxCount; i++)
            listDrogonPos.Add(new Vector3(-200, 0, 0));

        GameObject uiRoot = new GameObject("UI Root");
        uiRoot.AddComponent<UIPanel>();
        SingletonSelf<ViewManager>.GetSingleton().Init(uiRoot.transform);
        VideoFrame = new GameObject("VideoFrame");
        VideoFrame.transform.SetParent(uiRoot.transform, false);
        VideoFrame.SetActive(false);
        GameObject guide = new GameObject("GuideView");
        guide.transform.SetParent(uiRoot.transform, false);
        guideView = guide.AddComponent<GuideView>();

        SingletonSelf<ViewManager>.GetSingleton().OpenView<MainView>(ViewName.MainView);
        // A quest completed before this start still marks the quest button.
        ViewTools.CheckQuestsIsComplete();
    }

    void Update()
    {
        // The phone's back key.
        if (Input.GetKeyDown(KeyCode.Escape))
            SingletonSelf<ViewManager>.GetSingleton().OpenView<QuitView>(ViewName.QuitView);

        secondTime += Time.deltaTime;
        while (secondTime >= 1f)
        {
            secondTime -= 1f;
            OnSecond();
        }
    }

    /// <summary>
    /// Pays the runway's earnings, five times while FiveEarningTime lasts, and counts down the
    /// free video dragon.
    /// </summary>
    private void OnSecond()
    {
        PlayerInfo player = SingletonSelf<PlayerInfo>.GetSingleton();
        double earnings = player.ScendGold;
        if (player.FiveEarningTime > 0)
        {
            earnings *= 5;
            player.FiveEarningTime--;
        }
        if (earnings > 0)
        {
            player.Gold += earnings;
            player.TotalEarnings += earnings;
        }
        if (!isVideoReward && videoRewardCd > 0)
        {
            videoRewardCd--;
            if (videoRewardCd == 0)
            {
                isVideoReward = true;
                EventDispatcher.Instance.InvokeTrigger(EventNameList.RefreshShopItem, null);
                MainView mainView = SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>(ViewName.MainView);
                if (mainView != null)
                    mainView.ShopVideoRewardTitle(true);
            }
        }
    }

    /// <summary>
    /// Moves the item back to the target position and then calls back.
    /// </summary>
    public void PlayMergeItemMoveTween(Transform item, Vector3 target, Action onEnd)
    {
        item.localPosition = target;
        if (onEnd != null)
            onEnd();
    }

    /// <summary>
    /// Counts a shop close toward the next interstitial.
    /// </summary>
    public void SetGameTimes()
    {
        gameTimes++;
    }

    /// <summary>
    /// Shows an interstitial every GameTimesInteral[i] shop closes, where i grows as the level
    /// passes each GameLevelPoints entry; never once ads are removed.
    /// </summary>
    public void CheckInterstitial()
    {
        PlayerInfo player = SingletonSelf<PlayerInfo>.GetSingleton();
        if (player.IsRemoveAD)
            return;
        int index = 0;
        while (index < GameConfigSelf.GameLevelPoints.Length && player.Level >= GameConfigSelf.GameLevelPoints[index])
            index++;
        if (gameTimes >= GameConfigSelf.GameTimesInteral[index])
        {
            gameTimes = 0;
            SDKManager.Instance.ShowInterstitial();
        }
    }

    public void OnShowDiscountPopup(bool isShow)
    {
        isShowDiscountPopup = isShow;
    }

    /// <summary>
    /// The highest dragon level of this scene, 0 when it has no cap.
    /// </summary>
    public int GetMaxDragonLevel()
    {
        Scene_Open scene = LocalModelManager.GetSingleton().GetScene_OpenModelInstance().GetElementById(PlayerPrefsTool.SceneID);
        return scene == null ? 0 : scene.maxDragonLevel;
    }

    public bool CheckNetWork()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public void GoToScene(int sceneID)
    {
        PlayerPrefsTool.SceneID = sceneID;
        SceneManager.LoadScene(sceneID);
    }

    /// <summary>
    /// Counts the label from one amount to the other over the duration, ending on the exact
    /// amount; a new count on the same label replaces the old.
    /// </summary>
    public void OnGoldLabelAni(UILabel label, double from, double to, double duration)
    {
        Coroutine old;
        if (dicGoldLabelAni.TryGetValue(label, out old) && old != null)
            StopCoroutine(old);
        dicGoldLabelAni[label] = StartCoroutine(GoldLabelAni(label, from, to, duration));
    }

    private IEnumerator GoldLabelAni(UILabel label, double from, double to, double duration)
    {
        float time = 0;
        while (time < duration)
        {
            label.text = ViewTools.GoldToString(from + (to - from) * time / duration);
            yield return null;
            time += Time.deltaTime;
        }
        label.text = ViewTools.GoldToString(to);
        dicGoldLabelAni.Remove(label);
    }
}
