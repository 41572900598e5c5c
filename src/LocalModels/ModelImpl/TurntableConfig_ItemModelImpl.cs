/*
 * Specializes LocalModel for TurntableConfig_Item records: GetBuilder gives the base a new bean as
 * its BeanBuilder, and GetBeanKey keys each bean by id.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class TurntableConfig_ItemModelImpl : LocalModel<TurntableConfig_Item, int>
    {
        public TurntableConfig_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new TurntableConfig_Item();
        }

        protected override int GetBeanKey(TurntableConfig_Item bean)
        {
            return bean.id;
        }
    }
}
