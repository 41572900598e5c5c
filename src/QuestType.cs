/// <summary>
/// 打点任务类型
/// </summary>
public enum QuestType
{
    MAIN,
}
