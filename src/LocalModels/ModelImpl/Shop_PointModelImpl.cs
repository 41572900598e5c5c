/*
 * Specializes LocalModel for Shop_Point: GetBuilder gives the base a new bean as its BeanBuilder,
 * and GetBeanKey keys each by ID.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class Shop_PointModelImpl : LocalModel<Shop_Point, int>
    {
        public Shop_PointModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new Shop_Point();
        }

        protected override int GetBeanKey(Shop_Point bean)
        {
            return bean.ID;
        }
    }
}
