namespace LocalModels.Bean
{
    /// <summary>
    /// 加成商店项。
    /// </summary>
    public class BoostsShop_Item : BeanBuilder
    {
        public int id;
    }
}
