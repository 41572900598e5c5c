/*
 * Specializes LocalModel for DownGiftConfig_Item: GetBuilder gives the base a new bean as its
 * BeanBuilder, and GetBeanKey keys each bean by id.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class DownGiftConfig_ItemModelImpl : LocalModel<DownGiftConfig_Item, int>
    {
        public DownGiftConfig_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new DownGiftConfig_Item();
        }

        protected override int GetBeanKey(DownGiftConfig_Item bean)
        {
            return bean.id;
        }
    }
}
