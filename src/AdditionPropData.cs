using LocalModels.Bean;
using UnityEngine;

/// <summary>
/// 一种加成道具
/// </summary>
public class AdditionPropData : ItemDataBase
{
    public AdditionProp_Item Data;
    /// <summary>
    /// Game time the running boost ends at, 0 when it does not run.
    /// </summary>
    public float EndTime;

    public AdditionPropData(AdditionProp_Item data)
    {
        Data = data;
    }

    public bool IsRunning
    {
        get { return EndTime > 0; }
    }

    /// <summary>
    /// Whole seconds left, 0 when it does not run.
    /// </summary>
    public int LeftTime
    {
        get { return IsRunning ? Mathf.CeilToInt(EndTime - Time.time) : 0; }
    }
}
