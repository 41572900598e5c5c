/*
 * Specializes LocalModel for Quests_Item: GetBuilder gives the base a new bean as its BeanBuilder,
 * and GetBeanKey keys each by id.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class Quests_ItemModelImpl : LocalModel<Quests_Item, int>
    {
        public Quests_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new Quests_Item();
        }

        protected override int GetBeanKey(Quests_Item bean)
        {
            return bean.id;
        }
    }
}
