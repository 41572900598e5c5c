/*
 * Specializes LocalModel for GoldenDragonEggGiftConfig_Item records: GetBuilder gives the base a
 * new bean as its BeanBuilder, and GetBeanKey keys each bean by id.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class GoldenDragonEggGiftConfig_ItemModelImpl : LocalModel<GoldenDragonEggGiftConfig_Item, int>
    {
        public GoldenDragonEggGiftConfig_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new GoldenDragonEggGiftConfig_Item();
        }

        protected override int GetBeanKey(GoldenDragonEggGiftConfig_Item bean)
        {
            return bean.id;
        }
    }
}
