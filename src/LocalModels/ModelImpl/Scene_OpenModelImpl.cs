/*
 * Specializes LocalModel for Scene_Open: GetBuilder gives the base a new bean as its BeanBuilder,
 * and GetBeanKey keys each by ID.
 */
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels.ModelImpl
{
    public class Scene_OpenModelImpl : LocalModel<Scene_Open, int>
    {
        public Scene_OpenModelImpl(){}
        protected override BeanBuilder GetBuilder()
        {
            return new Scene_Open();
        }

        protected override int GetBeanKey(Scene_Open bean)
        {
            return bean.ID;
        }
    }
}
