/*
 * Static helpers shared by the views: gold and time formatting, swapping tween elements, enabling
 * or dimming buttons, parsing hex colours, granting rewards into PlayerInfo, shuffling lists,
 * estimating the best level the board could reach, and updating the quest badge. Most of them read
 * global singletons (ModuleManager, ViewManager, PlayerInfo, LocalModelManager, EventDispatcher)
 * instead of taking state as arguments, so those must be ready before these helpers are called.
 */
using System;
using System.Collections.Generic;
using LocalModels;
using UnityEngine;
using UnityEngine.UI;

public static class ViewTools
{
    /// <summary>
    /// Each tier divides by 1000 less than its threshold, so three extra digits stay before the
    /// suffix. For example, 2,500,000 is at least 1e6, so it becomes 2500 and formats as "2,500K".
    /// Likewise 1.5e9 gives "1,500M". N0 rounds to a whole number and uses the current culture's
    /// group separator.
    /// </summary>
    public static string GoldToString(double gold)
    {
        string playerGold = string.Empty;

        double num = 0;

        string numStr = string.Empty;
        if (gold >= 1e21)
        {
            num = gold / 1e18;
            numStr = "E";
        }
        else if (gold >= 1e18)
        {
            num = gold / 1e15;
            numStr = "Q";
        }
        else if (gold >= 1e15)
        {
            num = gold / 1e12;
            numStr = "T";
        }
        else if (gold >= 1e12)
        {
            num = gold / 1e9;
            numStr = "B";
        }
        else if (gold >= 1e9)
        {
            num = gold / 1e6;
            numStr = "M";
        }
        else if (gold >= 1e6)
        {
            num = gold / 1e3;
            numStr = "K";
        }
        else
        {
            num = gold;
            numStr = string.Empty;
        }

        // Values under 1e6 get no suffix, so 999,999 prints in full.
        playerGold = num.ToString("N0") + numStr;

        return playerGold;
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public static TweenElement PlayTweenElement(TweenElement mFrom ,Transform mMain,TweentriggerType mType,int mGroup = 0)
    {
        // Clears the previous element before building the new one. Setting mFrom to null only
        // clears the parameter, so the caller must keep the returned element.
        if (mFrom != null)
        {
            mFrom.DoClear();
            mFrom = null;
        }
        return new TweenElement(mMain, mType, reset: false, forward: true, mGroup);
    }
    /// <summary>
    /// Same as PlayTweenElement, but plays in reverse (forward false).
    /// </summary>
    public static TweenElement PlayReverseTweenElement(TweenElement mFrom, Transform mMain, TweentriggerType mType, int mGroup = 0)
    {
        if (mFrom != null)
        {
            mFrom.DoClear();
            mFrom = null;
        }
        return new TweenElement(mMain, mType, reset: false, forward: false, mGroup);
    }
    /// <summary>
    /// Builds the element with reset true and forward false, after clearing the previous one.
    /// </summary>
    public static TweenElement ResetTweenElement(TweenElement mFrom, Transform mMain, TweentriggerType mType, int mGroup = 0)
    {
        if (mFrom != null)
        {
            mFrom.DoClear();
            mFrom = null;
        }
        return new TweenElement(mMain, mType, reset: true, forward: false, mGroup);
    }
    /// <summary>
    /// Returns whatever DoClear gives back for this type and group, or null when there was no
    /// element. mMain is not used here.
    /// </summary>
    public static TweenElement ClearTweenElement(TweenElement mFrom, Transform mMain, TweentriggerType mType, int mGroup = 0)
    {
        if (mFrom != null)
        {
            return mFrom.DoClear(mType, mGroup);
        }
        return null;
    }

    /// <summary>
    /// 设置按钮状态
    /// </summary>
    public static void SetBtnState(UIButton sp, bool state)
    {
        if (!state)
        {
            sp.enabled = false;
            sp.GetComponent<UISprite>().color = new Color(1, 1, 1, 180 / 255f);
        }
        else
        {
            sp.enabled = true;
            sp.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
        }
    }
    public static void ShowNoAD()
    {
        TipsView.ShowTips(GameConfigSelf.Tip_NoMoreViedo);
    }
    /// <summary>
    /// Expects RRGGBBAA, at least 8 hex characters. Shorter input makes Substring throw, and
    /// non-hex characters make byte.Parse throw. For example, "FF000080" gives red at alpha
    /// 128/255.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        byte a = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);

        float fr = r / 255f;
        float fg = g / 255f;
        float fb = b / 255f;
        float fa = a / 255f;

        return new Color(fr, fg, fb, fa);

    }


    /// <summary>
    /// 购买加载时间
    /// </summary>
    public static void SetPurchaserLoading(bool state)
    {
        if (state)
        {
            ViewManager.GetSingleton().OpenView<LoadingStoreView>("LoadingStoreView");

        }
        else
        {
            ViewManager.GetSingleton().CloseView("LoadingStoreView");

        }

    }

    /// <summary>
    /// 发放奖励
    /// </summary>
    public static void SendReward(List<RewardItem> rewards)
    {
        for (int i = 0; i < rewards.Count; i++)
        {
            SendReward(rewards[i]);
        }
    }
    /// <summary>
    /// Looks up the award definition by reward id and casts its type to ItemType, so only types
    /// that DoConsume handles have any effect.
    /// </summary>
    public static void SendReward(RewardItem reward)
    {
        var rewardLocal = LocalModelManager.GetSingleton().GetItem_AwardModelInstance().GetElementById(reward.id);
        var it = (ItemType)(rewardLocal.type);
        DoConsume(it, reward.num);
    }
    /// <summary>
    /// A negative num spends diamonds, and the balance is clamped at 0 rather than going negative;
    /// for example, 5 diamonds with num -8 leaves 0. RemoveAD ignores num. All other item types do
    /// nothing.
    /// </summary>
    public static void DoConsume(ItemType it,int num)
    {
        switch (it)
        {
            case ItemType.Diamon:
                int diamon = PlayerInfo.GetSingleton().Diamonds;
                diamon += num;
                if (diamon < 0)
                {
                    diamon = 0;
                }
                PlayerInfo.GetSingleton().Diamonds = diamon;
                break;
            case ItemType.RemoveAD:
                PlayerInfo.GetSingleton().IsRemoveAD = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// list随机排序
    /// </summary>
    public static List<T> RandomList<T>(this List<T> array)
    {
        List<T> newArray = new List<T>();
        array = new List<T>(array);
        int length = array.Count;
        for (int i = 0; i < length; i++)
        {
            int randomIndex = UnityEngine.Random.Range(0, array.Count);
            newArray.Add(array[randomIndex]);
            array.RemoveAt(randomIndex);
        }
        return newArray;
    }



    /// <summary>
    /// 获取当前页面已有的最大等级
    /// </summary>
    public static int GetAllCellMaxLevel()
    {

        Dictionary<int, int> level = new Dictionary<int, int>();

        for (int i = 0; i < ModuleManager.GetMergeItemModule().listData.Count; i++)
        {
            // Seeds a zero count for every level the module defines, so the increment below finds
            // an existing key.
            level[ModuleManager.GetMergeItemModule().listData[i].Data.level] = 0;
        }

        for (int i = 0; i < ViewManager.GetSingleton().GetView<MainView>("MainView").listCellItem.Count; i++)
        {
            if (ViewManager.GetSingleton().GetView<MainView>("MainView").listCellItem[i].IsHaveMergeItem())
            {
                level[ViewManager.GetSingleton().GetView<MainView>("MainView").listCellItem[i].GetItem.mergeItemData.Data.level]++;
            }
        }

        // Walks keys 1 to level.Count in ascending order, so merged pairs carry up into later
        // levels within this one pass. Pairs are only folded when the next level exists.
        for (int i = 0; i < level.Count; i++)
        {
            var index = i + 1;

            var num = level[index] / 2;

            if (level.ContainsKey(index + 1))
            {
                level[index] -= (num * 2);
                level[index + 1] += num;

            }

        }

        int maxLevelOnHave = 0;

        // Keeps the key of the last entry with a positive count in enumeration order.
        foreach (var item in level)
        {
            if (item.Value > 0)
            {
                maxLevelOnHave = item.Key;
            }
        }

        return maxLevelOnHave;
    }


    /// <summary>
    /// 检查任务和宝箱是否领取了奖励
    /// </summary>
    public static void CheckQuestsIsComplete()
    {
        // True when any quest, or failing that any achievement, is complete but unclaimed.
        // Achievements are only scanned if no quest matched.
        bool state = false;

        for (int i = 0; i < ModuleManager.GetQuestsModule().listQuestsData.Count; i++)
        {
            if (ModuleManager.GetQuestsModule().listQuestsData[i].IsComplete && !ModuleManager.GetQuestsModule().listQuestsData[i].IsReceive)
            {
                state = true;
                break;
            }
        }


        if (!state)
        {
            for (int i = 0; i < ModuleManager.GetQuestsModule().listAchievementData.Count; i++)
            {
                if (ModuleManager.GetQuestsModule().listAchievementData[i].IsComplete && !ModuleManager.GetQuestsModule().listAchievementData[i].IsReceive)
                {
                    state = true;
                    break;
                }
            }
        }

        // Fires with false as well, so listeners can hide the badge and not just show it.
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnShowQuestsNewIcon, state);
    }

    /// <summary>
    /// Spawns the add-diamond effect under the view root and shows a fixed amount of 300. The
    /// object is destroyed after 2 seconds only when the tween component is found.
    /// </summary>
    public static void GetDiamons()
    {
        GameObject obj = ResourceManager.Load<GameObject>("Prefab/Game/Effect/AddDiamondTween");
        GameObject work = UnityEngine.GameObject.Instantiate(obj);
        ViewManager.GetSingleton().SetChild(work.transform);
        AddCurrencyTween tween = work.GetComponent<AddCurrencyTween>();

        if (tween != null)
        {
            tween.Show(AddCurrencyTween.Currency.Diamond, 300);
            UnityEngine.GameObject.Destroy(work, 2);
        }

    }

    /// <summary>
    /// Splits seconds into hours, minutes and seconds. The return value is zero-padded "hh:mm:ss",
    /// and the out strings are unpadded with unit letters. For example, 3725 gives "01:02:05",
    /// "1h", "2m" and "5s". Hours are not wrapped, so 360000 seconds gives "100:00:00".
    /// </summary>
    public static string TimeToString(out string hStr,out string mStr,out string sStr,int time)
    {
        int h = time / 60 / 60;
        int m = (time % 3600) / 60;
        int s = (time % 3600) % 60;

        string text = string.Empty;
        if (h < 10)
        {
            text = text + "0" + h;
           
        }
        else
        {
            text += h;
        }
        hStr = string.Format("{0}h", h);
        text += ":";
        if (m < 10)
        {
            text = text + "0" + m;
        }
        else
        {
            text += m;
        }
        mStr = string.Format("{0}m", m);
        text += ":";
        if (s < 10)
        {
            text = text + "0" + s;
        }
        else
        {
            text += s;
        }
        sStr = string.Format("{0}s", s);
        return text;
    }
}
