/*
 * DiscountPopupView reads only the first row; configID picks the Shop_Config entry to buy.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 首次打折礼包：对应的 Shop_Config。
    /// </summary>
    public class DiscountPopup_Item : BeanBuilder
    {
        public int ID;
        public int configID;
        public string title;
        public string oldPrice;
    }
}
