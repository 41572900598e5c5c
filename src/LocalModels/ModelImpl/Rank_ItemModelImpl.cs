/*
 * Specializes LocalModel for Rank_Item: GetBuilder gives the base a new bean as BeanBuilder, and
 * GetBeanKey keys each by id.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class Rank_ItemModelImpl : LocalModel<Rank_Item, int>
    {
        public Rank_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new Rank_Item();
        }

        protected override int GetBeanKey(Rank_Item bean)
        {
            return bean.id;
        }
    }
}
