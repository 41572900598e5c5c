/*
 * Specializes LocalModel for MergeItem_Item: GetBuilder gives the base a new bean as its
 * BeanBuilder, and GetBeanKey keys each bean by id.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class MergeItem_ItemModelImpl : LocalModel<MergeItem_Item, int>
    {
        public MergeItem_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new MergeItem_Item();
        }

        protected override int GetBeanKey(MergeItem_Item bean)
        {
            return bean.id;
        }
    }
}
