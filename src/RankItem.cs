/// <summary>
/// 排行榜的一行
/// </summary>
public class RankItem : ItemBase
{
    private UILabel lblRank;
    private UILabel lblName;
    private UILabel lblScore;
    private UISprite picHead;

    protected override void Init()
    {
        base.Init();
        lblRank = transform.Find("lblRank").GetComponent<UILabel>();
        lblName = transform.Find("lblName").GetComponent<UILabel>();
        lblScore = transform.Find("lblScore").GetComponent<UILabel>();
        picHead = transform.Find("picHead").GetComponent<UISprite>();
    }

    public void RefreshItem(RankData data)
    {
        // The rank shown is the row's RankIndex from the table, not its position in the list.
        lblRank.text = data.Data.RankIndex.ToString();
        lblName.text = data.Data.name;
        // The score uses the same formatting as gold amounts.
        lblScore.text = ViewTools.GoldToString(data.Data.score);
        // The head sprite name is taken straight from the table row.
        picHead.spriteName = data.Data.icon;
    }
}
