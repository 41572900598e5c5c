/*
 * Public wrapper for Shop_Item records: each instance creates its own Shop_ItemModelImpl and
 * returns that impl's id lookup and full list directly.
 */
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using UnityEngine;

namespace LocalModels.Model
{
    public class Shop_ItemModel
    {
        Shop_ItemModelImpl modelImpl = new Shop_ItemModelImpl();        
        public Shop_ItemModel(){}

        public Shop_Item GetElementById(int id){
            return modelImpl.GetElementById(id);
        }

        public IList<Shop_Item> GetAllElements(){
            return modelImpl.GetAllElement();
        }
    }
}
