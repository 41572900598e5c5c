/// <summary>
/// 商店加成页的一行
/// </summary>
public class AdditionPropItem : ItemBase
{
    public void OnRefresh(AdditionPropData data)
    {
    }
}
