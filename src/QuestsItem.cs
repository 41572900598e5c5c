/// <summary>
/// 任务界面的一行
/// </summary>
public class QuestsItem : ItemBase
{
    public QuestsData Data;

    public void OnRefresh(QuestsData data)
    {
        Data = data;
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
