namespace LocalModels.Bean
{
    /// <summary>
    /// 任务与成就：kind 0 任务、1 成就；questType 为计数的事件，target 为目标数。
    /// </summary>
    public class Quests_Item : BeanBuilder
    {
        public int id;
        public int kind;
        public int questType;
        public int target;
        public int rewardType;
        public int rewardValue;
        public string desc;
    }
}
