/*
 * Public wrapper for Scene_Open records: each instance owns a Scene_OpenModelImpl and hands id
 * lookups and the full listing straight to it.
 */
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using UnityEngine;

namespace LocalModels.Model
{
    public class Scene_OpenModel
    {
        Scene_OpenModelImpl modelImpl = new Scene_OpenModelImpl();        
        public Scene_OpenModel(){}

        public Scene_Open GetElementById(int id){
            return modelImpl.GetElementById(id);
        }

        public IList<Scene_Open> GetAllElements(){
            return modelImpl.GetAllElement();
        }
    }
}
