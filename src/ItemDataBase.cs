using UnityEngine;

/// <summary>
/// 管理列表中Item的数据基类
/// </summary>
public class ItemDataBase : IItemData
{
}
