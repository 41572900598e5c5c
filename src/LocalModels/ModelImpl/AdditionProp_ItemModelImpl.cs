/*
 * Specializes LocalModel for AdditionProp_Item: GetBuilder gives the base a new bean as its
 * BeanBuilder, and GetBeanKey keys each bean by Level.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class AdditionProp_ItemModelImpl : LocalModel<AdditionProp_Item, int>
    {
        public AdditionProp_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new AdditionProp_Item();
        }

        protected override int GetBeanKey(AdditionProp_Item bean)
        {
            return bean.Level;
        }
    }
}
