/// <summary>
/// 打点任务状态
/// </summary>
public enum QuestStatus
{
    START,
    COMPLETE,
    FAIL,
}
