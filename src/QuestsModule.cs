using System;
using System.Collections.Generic;

/// <summary>
/// 任务与成就
/// </summary>
public class QuestsModule
{
    public static event Action<List<QuestsData>> OnQuestsDataChangeEvent;
    public List<QuestsData> listQuestsData = new List<QuestsData>();
    public List<QuestsData> listAchievementData = new List<QuestsData>();
}
