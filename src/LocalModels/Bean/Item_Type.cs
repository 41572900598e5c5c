/*
 * Config row pairing a numeric ID with a display name.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 物品类型。
    /// </summary>
    public class Item_Type : BeanBuilder
    {
        public int ID;
        public string name;
    }
}
