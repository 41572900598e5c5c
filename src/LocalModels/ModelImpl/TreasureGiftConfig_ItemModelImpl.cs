/*
 * Specializes LocalModel for TreasureGiftConfig_Item records: GetBuilder gives the base a new bean
 * as its BeanBuilder, and GetBeanKey keys each bean by id.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class TreasureGiftConfig_ItemModelImpl : LocalModel<TreasureGiftConfig_Item, int>
    {
        public TreasureGiftConfig_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new TreasureGiftConfig_Item();
        }

        protected override int GetBeanKey(TreasureGiftConfig_Item bean)
        {
            return bean.id;
        }
    }
}
