/*
 * Public wrapper for TreasureGiftConfig_Item records: each instance builds a private
 * TreasureGiftConfig_ItemModelImpl, and both methods return that impl's single-id lookup or
 * complete list directly.
 */
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using UnityEngine;

namespace LocalModels.Model
{
    public class TreasureGiftConfig_ItemModel
    {
        TreasureGiftConfig_ItemModelImpl modelImpl = new TreasureGiftConfig_ItemModelImpl();        
        public TreasureGiftConfig_ItemModel(){}

        public TreasureGiftConfig_Item GetElementById(int id){
            return modelImpl.GetElementById(id);
        }

        public IList<TreasureGiftConfig_Item> GetAllElements(){
            return modelImpl.GetAllElement();
        }
    }
}
