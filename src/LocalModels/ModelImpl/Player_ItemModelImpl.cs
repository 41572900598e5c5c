/*
 * Specializes LocalModel for Player_Item: GetBuilder gives the base a new bean as its BeanBuilder,
 * and GetBeanKey keys each by leveL.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class Player_ItemModelImpl : LocalModel<Player_Item, int>
    {
        public Player_ItemModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new Player_Item();
        }

        protected override int GetBeanKey(Player_Item bean)
        {
            return bean.leveL;
        }
    }
}
