/*
 * Specializes LocalModel for BuyUpLevelConfig_Item: GetBuilder gives the base a new bean as its
 * BeanBuilder, and GetBeanKey keys each bean by id.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class BuyUpLevelConfig_ItemModelImpl : LocalModel<BuyUpLevelConfig_Item, int>
    {
        public BuyUpLevelConfig_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new BuyUpLevelConfig_Item();
        }

        protected override int GetBeanKey(BuyUpLevelConfig_Item bean)
        {
            return bean.id;
        }
    }
}
