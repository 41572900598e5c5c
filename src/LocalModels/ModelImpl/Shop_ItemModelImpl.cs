/*
 * Specializes LocalModel for Shop_Item: GetBuilder gives the base a new bean as BeanBuilder, and
 * GetBeanKey keys each by id.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class Shop_ItemModelImpl : LocalModel<Shop_Item, int>
    {
        public Shop_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new Shop_Item();
        }

        protected override int GetBeanKey(Shop_Item bean)
        {
            return bean.id;
        }
    }
}
