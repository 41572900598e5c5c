using LocalModels.Bean;

/// <summary>
/// 一种加成道具
/// </summary>
public class AdditionPropData : ItemDataBase
{
    public AdditionProp_Item Data;

    public AdditionPropData(AdditionProp_Item data)
    {
        Data = data;
    }
}
