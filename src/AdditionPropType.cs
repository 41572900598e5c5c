/// <summary>
/// 加成道具类型，即 AdditionProp_Item.type
/// </summary>
public enum AdditionPropType
{
    None = 0,
    Discount = 1,   //金币买龙折扣
}
