using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;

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

    public AdditionPropData GetNowAdditionPropData(AdditionPropType type)
    {
        return null;
    }
}
