/*
 * Specializes LocalModel for Item_Award: GetBuilder gives the base a new bean as its BeanBuilder,
 * and GetBeanKey keys each by ID.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class Item_AwardModelImpl : LocalModel<Item_Award, int>
    {
        public Item_AwardModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new Item_Award();
        }

        protected override int GetBeanKey(Item_Award bean)
        {
            return bean.ID;
        }
    }
}
