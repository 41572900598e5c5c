/*
 * Public wrapper for Shop_Config records: each instance builds a private Shop_ConfigModelImpl and
 * returns its single-id lookup and its complete list without changes.
 */
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using UnityEngine;

namespace LocalModels.Model
{
    public class Shop_ConfigModel
    {
        Shop_ConfigModelImpl modelImpl = new Shop_ConfigModelImpl();        
        public Shop_ConfigModel(){}

        public Shop_Config GetElementById(int id){
            return modelImpl.GetElementById(id);
        }

        public IList<Shop_Config> GetAllElements(){
            return modelImpl.GetAllElement();
        }
    }
}
