/*
 * Public wrapper for TurntableConfig_Item records: each instance builds a private
 * TurntableConfig_ItemModelImpl, and both methods return that impl's single-id lookup or complete
 * list directly.
 */
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using UnityEngine;

namespace LocalModels.Model
{
    public class TurntableConfig_ItemModel
    {
        TurntableConfig_ItemModelImpl modelImpl = new TurntableConfig_ItemModelImpl();        
        public TurntableConfig_ItemModel(){}

        public TurntableConfig_Item GetElementById(int id){
            return modelImpl.GetElementById(id);
        }

        public IList<TurntableConfig_Item> GetAllElements(){
            return modelImpl.GetAllElement();
        }
    }
}
