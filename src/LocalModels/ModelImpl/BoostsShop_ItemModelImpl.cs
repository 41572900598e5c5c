/*
 * Specializes LocalModel for BoostsShop_Item: GetBuilder gives the base a new bean as its
 * BeanBuilder, and GetBeanKey keys each bean by id.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class BoostsShop_ItemModelImpl : LocalModel<BoostsShop_Item, int>
    {
        public BoostsShop_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new BoostsShop_Item();
        }

        protected override int GetBeanKey(BoostsShop_Item bean)
        {
            return bean.id;
        }
    }
}
