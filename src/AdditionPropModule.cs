using System.Collections;
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;
using UnityEngine;

/// <summary>
/// 加成道具
/// </summary>
public class AdditionPropModule
{
    public List<AdditionPropData> listData = new List<AdditionPropData>();

    public AdditionPropModule()
    {
        foreach (AdditionProp_Item item in LocalModelManager.GetSingleton().GetAdditionProp_ItemModelInstance().GetAllElement())
            listData.Add(new AdditionPropData(item));
    }

    /// <summary>
    /// The running boost of that type, null when none runs.
    /// </summary>
    public AdditionPropData GetNowAdditionPropData(AdditionPropType type)
    {
        return listData.Find(it => it.Data.type == (int)type && it.IsRunning);
    }

    /// <summary>
    /// Starts the boost for its duration; it ends by itself. Both start and end fire
    /// OnAdditionPropRefresh and DiscountAdditionChange.
    /// </summary>
    public void StartAdditionProp(AdditionPropData data)
    {
        data.EndTime = Time.time + data.Data.duration;
        GameManager.Instance.StartCoroutine(EndAdditionProp(data));
        OnAdditionPropChange();
    }

    private IEnumerator EndAdditionProp(AdditionPropData data)
    {
        yield return new WaitForSeconds(data.Data.duration);
        data.EndTime = 0;
        OnAdditionPropChange();
    }

    private void OnAdditionPropChange()
    {
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnAdditionPropRefresh, null);
        EventDispatcher.Instance.InvokeTrigger(EventNameList.DiscountAdditionChange, null);
    }
}
