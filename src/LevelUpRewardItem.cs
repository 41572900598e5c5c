using UnityEngine;

/// <summary>
/// 升级界面的一个奖励格
/// </summary>
public class LevelUpRewardItem : MonoBehaviour
{
    public bool isRefresh;

    public void RefreshItem(LevelUpRewardType type, int value)
    {
        isRefresh = true;
    }
}
