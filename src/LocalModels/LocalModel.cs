using System;
using System.Collections.Generic;
using UnityEngine;

namespace LocalModels
{
    /// <summary>
    /// One config table: Resources/LocalData/&lt;bean name&gt;.txt, tab-separated, the first line the
    /// field names. Rows are read on first use and keyed by GetBeanKey; a later row with the same
    /// key replaces the earlier one in the lookup but both stay in GetAllElement.
    /// </summary>
    public abstract class LocalModel<TBean, TKey> where TBean : BeanBuilder
    {
        private List<TBean> listBean;
        private Dictionary<TKey, TBean> dicBean;

        protected abstract BeanBuilder GetBuilder();

        protected abstract TKey GetBeanKey(TBean bean);

        public TBean GetElementById(TKey id)
        {
            Load();
            TBean bean;
            return dicBean.TryGetValue(id, out bean) ? bean : null;
        }

        public IList<TBean> GetAllElement()
        {
            Load();
            return listBean;
        }

        private void Load()
        {
            if (listBean != null)
                return;
            listBean = new List<TBean>();
            dicBean = new Dictionary<TKey, TBean>();
            TextAsset asset = Resources.Load<TextAsset>("LocalData/" + typeof(TBean).Name);
            if (asset == null)
                return;
            string[] lines = asset.text.Replace("\r", string.Empty).Split('\n');
            string[] names = lines[0].Split('\t');
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                    continue;
                TBean bean = (TBean)GetBuilder();
                bean.Fill(names, lines[i].Split('\t'));
                listBean.Add(bean);
                dicBean[GetBeanKey(bean)] = bean;
            }
        }
    }
}
