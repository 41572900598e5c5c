/*
 * Specializes LocalModel for Shop_Config: GetBuilder gives the base a new bean as its BeanBuilder,
 * and GetBeanKey keys each by ID.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class Shop_ConfigModelImpl : LocalModel<Shop_Config, int>
    {
        public Shop_ConfigModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new Shop_Config();
        }

        protected override int GetBeanKey(Shop_Config bean)
        {
            return bean.ID;
        }
    }
}
