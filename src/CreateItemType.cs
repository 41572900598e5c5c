/// <summary>
/// 龙的来源
/// </summary>
public enum CreateItemType
{
    Buy,        //购买
    Box,        //龙蛋
}
