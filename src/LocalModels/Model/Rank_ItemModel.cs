/*
 * Public wrapper for Rank_Item records: each instance creates its own Rank_ItemModelImpl and
 * returns that impl's id lookup and full list directly.
 */
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using UnityEngine;

namespace LocalModels.Model
{
    public class Rank_ItemModel
    {
        Rank_ItemModelImpl modelImpl = new Rank_ItemModelImpl();        
        public Rank_ItemModel(){}

        public Rank_Item GetElementById(int id){
            return modelImpl.GetElementById(id);
        }

        public IList<Rank_Item> GetAllElements(){
            return modelImpl.GetAllElement();
        }
    }
}
