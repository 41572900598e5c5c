using UnityEngine;

/// <summary>
/// 升级界面的一个奖励格
/// </summary>
public class LevelUpRewardItem : MonoBehaviour
{
    public bool isRefresh;

    /// <summary>
    /// Shows the reward's icon and amount, and marks the slot as taken.
    /// </summary>
    public void RefreshItem(LevelUpRewardType type, int value)
    {
        isRefresh = true;
        string icon = GameConfigSelf.GoldIconName;
        if (type == LevelUpRewardType.CellUnLock)
            icon = GameConfigSelf.CellIconName;
        else if (type == LevelUpRewardType.RunwayUnLock)
            icon = GameConfigSelf.RunwayIconName;
        else if (type == LevelUpRewardType.Diamond)
            icon = GameConfigSelf.DiamondsIconName;
        transform.Find("picIcon").GetComponent<UISprite>().spriteName = icon;
        transform.Find("lblValue").GetComponent<UILabel>().text = "+" + ViewTools.GoldToString(value);
    }
}
