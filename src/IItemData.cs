/// <summary>
/// 列表中 Item 的数据
/// </summary>
public interface IItemData
{
}
