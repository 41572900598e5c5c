/*
 * Scene table row, its fields set by BeanBuilder.Fill from columns of the same name.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 场景：该场景可合成的最高龙等级，0 为不限。
    /// </summary>
    public class Scene_Open : BeanBuilder
    {
        public int ID;
        public string name;
        public int maxDragonLevel;
    }
}
