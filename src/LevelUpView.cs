/*
 * Builds the level-up popup. At setup it caches its child widgets and groups the diamond-reward
 * levels from the player level table into triples. Each open draws a progress bar toward the next
 * triple of diamond levels and fills up to two reward slots by comparing the current level's
 * record with the previous one. It also plays the ribbon effect and the level-up sound. The reward
 * kinds and amounts chosen during the open are held in two arrays and handed to MainView when the
 * close button is clicked, after which MainView's pending unlock tween callback runs once and is
 * cleared.
 */
using DG.Tweening;

using LocalModels.Bean;

using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 等级奖励
/// </summary>
public class LevelUpView : ViewBase
{
    /// <summary>
    /// 等级
    /// </summary>
    private UILabel lblLevel;
    /// <summary>
    /// Two reward slots filled in RefreshUI; an index here matches the same index in type and
    /// values.
    /// </summary>
    private LevelUpRewardItem[] levelUpRewardItems = new LevelUpRewardItem[2];
    /// <summary>
    /// Three slider markers, one for each entry of a level triple from listLevelGroup; marker j
    /// shows entry j, in the order of the Reward1 to Reward3 children.
    /// </summary>
    private SliderReward[] sliderRewards = new SliderReward[3];
    /// <summary>
    /// 关闭按钮
    /// </summary>
    private UIButton btnClose;

    //开始等级
    private UILabel lblSliderStartLeve;
    //进度条背景
    private UISprite picSliderBg;
    //进度条
    private UISprite expSlider;
    //彩带
    private GameObject effectCaiDai;

    /// <summary>
    /// 分组等级
    /// </summary>
    private List<int[]> listLevelGroup = new List<int[]>();

    /// <summary>
    /// Type and amount per reward slot, passed to MainView on close. RefreshUI clears both, so a
    /// slot this open leaves empty passes CellUnLock with 0, which adds nothing.
    /// </summary>
    private LevelUpRewardType[] type = new LevelUpRewardType[2];
    private int[] values = new int[2];
    protected override void InitView()
    {
        base.InitView();
        lblLevel = transform.Find("GroupLevel/lblLevel").GetComponent<UILabel>();
        levelUpRewardItems[0] = transform.Find("GroupReward/RewardItem1").GetComponent<LevelUpRewardItem>();
        levelUpRewardItems[1] = transform.Find("GroupReward/RewardItem2").GetComponent<LevelUpRewardItem>();
        sliderRewards[0] = new SliderReward();
        sliderRewards[0].lblLevel = transform.Find("GroupSlider/Reward1/lblLevel").GetComponent<UILabel>();
        sliderRewards[0].picIcon = transform.Find("GroupSlider/Reward1/picIcon").GetComponent<UISprite>();
        sliderRewards[0].parent = transform.Find("GroupSlider/Reward1").gameObject;

        sliderRewards[1] = new SliderReward();
        sliderRewards[1].lblLevel = transform.Find("GroupSlider/Reward2/lblLevel").GetComponent<UILabel>();
        sliderRewards[1].picIcon = transform.Find("GroupSlider/Reward2/picIcon").GetComponent<UISprite>();
        sliderRewards[1].parent = transform.Find("GroupSlider/Reward2").gameObject;

        sliderRewards[2] = new SliderReward();
        sliderRewards[2].lblLevel = transform.Find("GroupSlider/Reward3/lblLevel").GetComponent<UILabel>();
        sliderRewards[2].picIcon = transform.Find("GroupSlider/Reward3/picIcon").GetComponent<UISprite>();
        sliderRewards[2].parent = transform.Find("GroupSlider/Reward3").gameObject;

        btnClose = transform.Find("btnClose").GetComponent<UIButton>();

        lblSliderStartLeve = transform.Find("GroupSlider/lblSliderStartLeve").GetComponent<UILabel>();
        picSliderBg = transform.Find("GroupSlider/Slider/picBg").GetComponent<UISprite>();
        expSlider = transform.Find("GroupSlider/Slider/picFg").GetComponent<UISprite>();
        effectCaiDai = transform.Find("Effect_caidai").gameObject;



        // InitData runs here, after the widgets are found; RefreshUI reads the groups it builds.
        InitData();
    }
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        // Clear drops every delegate on the button, including the one added in OnRegisterEvent.
        btnClose.onClick.Clear();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        // The isRefresh flags are reset after RefreshUI has filled the slots and hidden the unused
        // ones, so each later open starts with both slots free.
        RefreshUI();
        // Turning the ribbon effect off and then on re-enables it even if it was still active from
        // an earlier open.
        effectCaiDai.SetActive(false);
        effectCaiDai.SetActive(true);
        levelUpRewardItems[0].isRefresh = false;
        levelUpRewardItems[1].isRefresh = false;
        PlaySoundManager.Instance.PlayAudio("player_LevelUp", 1);
    }

    IEnumerator YieldCloseEffectCaiDai()
    {
        yield return new WaitForSeconds(2);
        effectCaiDai.SetActive(false);
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitData()
    {
        // Collects, in table order, the level of each entry that gives diamonds, then splits those
        // levels into triples padded with 0; for diamond levels 3, 6, 9, 12 the groups are [3,6,9]
        // and [12,0,0].
        List<int> listLevelFun = new List<int>();
        for (int i = 0; i < SingletonSelf<PlayerInfo>.GetSingleton().listPlayerTemp.Count; i++)
        {
            if (SingletonSelf<PlayerInfo>.GetSingleton().listPlayerTemp[i].rewardDiamond > 0)
            {
                listLevelFun.Add(SingletonSelf<PlayerInfo>.GetSingleton().listPlayerTemp[i].leveL);
            }
        }
        for (int i = 0; i < listLevelFun.Count; i = i + 3)
        {
            int[] levelFun = new int[3];
            levelFun[0] = listLevelFun[i];
            if (i + 1 < listLevelFun.Count)
            {
                levelFun[1] = listLevelFun[i + 1];
            }
            if (i + 2 < listLevelFun.Count)
            {
                levelFun[2] = listLevelFun[i + 2];
            }
            listLevelGroup.Add(levelFun);
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshUI()
    {
        // Picks the triple holding the next diamond levels above the player, and the level the bar
        // starts from, which is the last level of the previous triple or 1. With groups [3,6,9]
        // and [12,0,0], level 7 gives start 1 and [3,6,9], and level 10 gives start 9 and
        // [12,0,0]. If no group matches, the first group with start 1 stays.
        int[] levelGroupZero = listLevelGroup[0];
        int startLevel = 1;
        int endLevel = 0;
        for (int i = 0; i < listLevelGroup.Count; i++)
        {
            for (int m = 0; m < listLevelGroup[i].Length; m++)
            {
                if (listLevelGroup[i][m] > 0)
                {
                    endLevel = listLevelGroup[i][m];
                }
            }
            // At the last level of the table, the bar shows the final triple, starting from the
            // last level of the triple before it; only the last triple can be padded, so that
            // entry is never a 0.
            if (SingletonSelf<PlayerInfo>.GetSingleton().Level == SingletonSelf<PlayerInfo>.GetSingleton().listPlayerTemp[SingletonSelf<PlayerInfo>.GetSingleton().listPlayerTemp.Count - 1].leveL)//最大等级
            {
                startLevel = listLevelGroup[listLevelGroup.Count - 2][listLevelGroup[listLevelGroup.Count - 2].Length - 1];
                levelGroupZero = listLevelGroup[listLevelGroup.Count - 1];
                break;
            }
            if (SingletonSelf<PlayerInfo>.GetSingleton().Level < endLevel)
            {
                if (i > 0)
                {
                    startLevel = listLevelGroup[i - 1][listLevelGroup[i - 1].Length - 1];
                }
                levelGroupZero = listLevelGroup[i];
                break;
            }
        }
        lblSliderStartLeve.text = string.Format("等级.{0}", startLevel);
        if (levelGroupZero != null && levelGroupZero.Length > 0)
        {
            // A padding entry hides its marker and sets the marker's level to 0, which the
            // positioning loop below uses to skip it.
            for (int j = levelGroupZero.Length - 1; j >= 0; j--)
            {
                if (levelGroupZero[j] == 0)
                {
                    sliderRewards[j].parent.SetActive(false);
                    sliderRewards[j].level = 0;
                }
                else
                {
                    sliderRewards[j].level = levelGroupZero[j];
                    sliderRewards[j].parent.SetActive(true);
                    sliderRewards[j].picIcon.spriteName = GameConfigSelf.DiamondsIconName;
                    sliderRewards[j].lblLevel.text = "等级." + levelGroupZero[j].ToString();
                }

            }
            int sliderWidth = picSliderBg.width;
            int levelEnd = 0;
            for (int n = 0; n < levelGroupZero.Length; n++)
            {
                if (levelGroupZero[n] > 0)
                {
                    levelEnd = levelGroupZero[n];
                }
            }
            // The bar spans from startLevel to the last nonzero entry of the triple, measured as
            // the difference of the leveL fields of their table records.
            long totalLength = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(levelEnd).leveL - SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(startLevel).leveL;
            for (int n = 0; n < sliderRewards.Length; n++)
            {
                if (sliderRewards[n].level > 0)
                {
                    Player_Item playerItem = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(levelGroupZero[n]);
                    // Each marker sits at its share of the bar width: with start 1, triple [3,6,9]
                    // and a 300-wide background, level 6 gives t = 5/8 and x = 187.5.
                    float t = (float)(playerItem.leveL - SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(startLevel).leveL) / totalLength;
                    float length = t * sliderWidth;
                    sliderRewards[n].parent.transform.localPosition = new Vector3(length, 45, 0);
                }
            }
            long currentLength = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().Level).leveL - SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(startLevel).leveL;
            // The fill uses the same scale; at level 7 in that example it is 6/8 = 0.75.
            expSlider.fillAmount = (float)currentLength / totalLength;
        }

        lblLevel.text = SingletonSelf<PlayerInfo>.GetSingleton().Level.ToString();
        Player_Item currEntity = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().Level);
        // Rewards come from comparing the current level's record with the previous level's; both
        // slots are shown first and hidden later if they stay unused.
        Player_Item lastEntity = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().Level - 1);
        for (int t = 0; t < levelUpRewardItems.Length; t++)
        {
            levelUpRewardItems[t].gameObject.SetActive(true);
        }
        // Fresh arrays on each refresh keep a reward from an earlier open from being passed to
        // MainView again.
        type = new LevelUpRewardType[2];
        values = new int[2];

        // Each reward kind goes to slot 0 if that slot's isRefresh flag is false, otherwise to
        // slot 1 under the same test, in the order cells, runways, diamonds, gold. A kind that
        // finds both flags true is neither shown nor recorded.
        if (currEntity.cellCount > lastEntity.cellCount)
        {
            if (!levelUpRewardItems[0].isRefresh)
            {
                // The amount is the number of newly unlocked cells; for example, 6 cells now
                // against 4 before gives 2.
                levelUpRewardItems[0].RefreshItem(LevelUpRewardType.CellUnLock, currEntity.cellCount - lastEntity.cellCount);
                type[0] = LevelUpRewardType.CellUnLock;
                values[0] = currEntity.cellCount - lastEntity.cellCount;
            }
            else if (!levelUpRewardItems[1].isRefresh)
            {
                levelUpRewardItems[1].RefreshItem(LevelUpRewardType.CellUnLock, currEntity.cellCount - lastEntity.cellCount);
                type[1] = LevelUpRewardType.CellUnLock;
                values[1] = currEntity.cellCount - lastEntity.cellCount;
            }
        }
        if (currEntity.runwayCount > lastEntity.runwayCount)
        {
            if (!levelUpRewardItems[0].isRefresh)
            {
                levelUpRewardItems[0].RefreshItem(LevelUpRewardType.RunwayUnLock, currEntity.runwayCount - lastEntity.runwayCount);
                type[0] = LevelUpRewardType.RunwayUnLock;
                values[0] = currEntity.runwayCount - lastEntity.runwayCount;
            }
            else if (!levelUpRewardItems[1].isRefresh)
            {
                levelUpRewardItems[1].RefreshItem(LevelUpRewardType.RunwayUnLock, currEntity.runwayCount - lastEntity.runwayCount);
                type[1] = LevelUpRewardType.RunwayUnLock;
                values[1] = currEntity.runwayCount - lastEntity.runwayCount;
            }
        }
        if (currEntity.rewardDiamond > 0)
        {
            if (!levelUpRewardItems[0].isRefresh)
            {
                levelUpRewardItems[0].RefreshItem(LevelUpRewardType.Diamond, currEntity.rewardDiamond);
                type[0] = LevelUpRewardType.Diamond;
                // Diamond and gold slots record 0 in values, so MainView gets the kind but no
                // amount for them.
                values[0] = 0;
            }
            else if (!levelUpRewardItems[1].isRefresh)
            {
                levelUpRewardItems[1].RefreshItem(LevelUpRewardType.Diamond, currEntity.rewardDiamond);
                type[1] = LevelUpRewardType.Diamond;
                values[1] = 0;
            }
        }
        if (currEntity.rewardGold > 0)
        {
            if (!levelUpRewardItems[0].isRefresh)
            {
                levelUpRewardItems[0].RefreshItem(LevelUpRewardType.Gold, currEntity.rewardGold);
                type[0] = LevelUpRewardType.Gold;
                values[0] = 0;
            }
            else if (!levelUpRewardItems[1].isRefresh)
            {
                levelUpRewardItems[1].RefreshItem(LevelUpRewardType.Gold, currEntity.rewardGold);
                type[1] = LevelUpRewardType.Gold;
                values[1] = 0;
            }
        }
        // Any slot whose isRefresh flag is still false after the calls above got no reward and is
        // hidden.
        for (int t = 0; t < levelUpRewardItems.Length; t++)
        {
            if (!levelUpRewardItems[t].isRefresh)
            {
                levelUpRewardItems[t].gameObject.SetActive(false);
            }
        }
    }

    void OnBtnCloseClick()
    {
        // The view closes before its rewards go to MainView, so the guide or popup that OnClose
        // opens starts first.
        OnClose();
        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").SetLevelUpRewardItem(type, values);
        if (SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").ShowFunctionUnLockTweenEvent != null)
        {
            // The callback is cleared after it runs, so it fires once for this level-up.
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").ShowFunctionUnLockTweenEvent();
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").ShowFunctionUnLockTweenEvent = null;
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        // The checks use the level at close time. Guide 9 starts only when it exists and has not
        // been played; the level-5 case opens the discount popup instead.
        if (SingletonSelf<PlayerInfo>.GetSingleton().Level == GameConfigSelf.Player_Level_Reward)
        {
            UserGuide userGuider = GameManager.Instance.guideView.GetUserGuide(9);
            if (userGuider != null && !userGuider.IsPlay)
            {
                GameManager.Instance.guideView.StartGuide(9);
            }
        }
        else if (SingletonSelf<PlayerInfo>.GetSingleton().Level == 5)
        {
            GameManager.Instance.OnShowDiscountPopup(true);
            SingletonSelf<ViewManager>.GetSingleton().OpenView<DiscountPopupView>("DiscountPopupView", null);
        }
    }

    /// <summary>
    /// Widgets and level of one slider marker; a level of 0 marks a hidden padding marker that gets
    /// no position.
    /// </summary>
    private class SliderReward
    {
        /// <summary>
        /// 图片
        /// </summary>
        public UISprite picIcon;

        /// <summary>
        /// 等级
        /// </summary>
        public UILabel lblLevel;

        /// <summary>
        /// 父容器
        /// </summary>
        public GameObject parent;

        /// <summary>
        /// 等级
        /// </summary>
        public int level;
    }

    public override string GetViewName()
    {
        return "LevelUpView";
    }
}
