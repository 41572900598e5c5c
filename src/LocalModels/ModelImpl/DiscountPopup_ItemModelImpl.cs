/*
 * Specializes LocalModel for DiscountPopup_Item: GetBuilder gives the base a new bean as its
 * BeanBuilder, and GetBeanKey keys each bean by ID.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class DiscountPopup_ItemModelImpl : LocalModel<DiscountPopup_Item, int>
    {
        public DiscountPopup_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new DiscountPopup_Item();
        }

        protected override int GetBeanKey(DiscountPopup_Item bean)
        {
            return bean.ID;
        }
    }
}
