/*
 * Payment point table row, its fields set by column name through BeanBuilder.Fill.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 支付计费点：显示的价格与商品 ID。
    /// </summary>
    public class Shop_Point : BeanBuilder
    {
        public int ID;
        public string pricename;
        public string productId;
    }
}
