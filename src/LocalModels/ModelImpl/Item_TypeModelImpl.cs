/*
 * Specializes LocalModel for Item_Type: GetBuilder gives the base a new bean as BeanBuilder, and
 * GetBeanKey keys each by ID.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class Item_TypeModelImpl : LocalModel<Item_Type, int>
    {
        public Item_TypeModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new Item_Type();
        }

        protected override int GetBeanKey(Item_Type bean)
        {
            return bean.ID;
        }
    }
}
