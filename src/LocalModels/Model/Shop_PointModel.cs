/*
 * Public wrapper for Shop_Point records: each instance owns a Shop_PointModelImpl and hands id
 * lookups and the full listing straight to it.
 */
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using UnityEngine;

namespace LocalModels.Model
{
    public class Shop_PointModel
    {
        Shop_PointModelImpl modelImpl = new Shop_PointModelImpl();        
        public Shop_PointModel(){}

        public Shop_Point GetElementById(int id){
            return modelImpl.GetElementById(id);
        }

        public IList<Shop_Point> GetAllElements(){
            return modelImpl.GetAllElement();
        }
    }
}
