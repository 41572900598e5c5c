/// <summary>
/// 排行榜的一行
/// </summary>
public class RankItem : ItemBase
{
    public void RefreshItem(RankData data)
    {
    }
}
