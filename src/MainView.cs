using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主界面
/// </summary>
public class MainView : ViewBase
{
    public List<CellItem> listCellItem = new List<CellItem>();
    public Action ShowFunctionUnLockTweenEvent;

    public List<CellItem> GetNullCellItem()
    {
        return new List<CellItem>();
    }

    public void SetLevelUpRewardItem(LevelUpRewardType[] type, int[] values)
    {
    }

    public void RegisterGoldEvent()
    {
    }

    public void ShopVideoRewardTitle(bool isShow)
    {
    }

    public void OpenGoldenDragonTween()
    {
    }

    public void OpenFiveEarningTween()
    {
    }

    public override string GetViewName()
    {
        return "MainView";
    }
}
