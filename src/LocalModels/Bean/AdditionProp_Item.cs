/*
 * Config row for a boost: AdditionPropModule matches type to AdditionPropType and runs it for
 * duration seconds after it is bought for diamond.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 加成道具：类型、加成比例、持续秒数与钻石价。
    /// </summary>
    public class AdditionProp_Item : BeanBuilder
    {
        public int Level;
        public int type;
        public float Addition;
        public int duration;
        public int diamond;
        public string name;
        public string icon;
        public string desc;
    }
}
