/// <summary>
/// 一项奖励：Item_Award 的 ID 与数量
/// </summary>
public class RewardItem
{
    public int id;
    public int num;

    public RewardItem(int id, int num)
    {
        this.id = id;
        this.num = num;
    }
}
