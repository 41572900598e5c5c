using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面管理：每个界面只加载一次，挂在 UI 根节点下，打开时放到所有已打开界面之上。
/// </summary>
public class ViewManager : SingletonSelf<ViewManager>
{
    private const int DepthStep = 10;
    private Dictionary<string, ViewBase> dicView = new Dictionary<string, ViewBase>();
    private Transform uiRoot;

    /// <summary>
    /// A new start hands over its UI root and forgets the views of the old one.
    /// </summary>
    public void Init(Transform root)
    {
        uiRoot = root;
        dicView.Clear();
    }

    public T OpenView<T>(string name) where T : ViewBase
    {
        T view = LoadView<T>(name);
        view.OnOpen();
        return view;
    }

    public T OpenView<T>(string name, object value) where T : ViewBase
    {
        T view = LoadView<T>(name);
        view.OnOpen(value);
        return view;
    }

    public void CloseView(string name)
    {
        ViewBase view;
        if (dicView.TryGetValue(name, out view) && view != null && view.gameObject.activeSelf)
            view.OnClose();
    }

    public T GetView<T>(string name) where T : ViewBase
    {
        ViewBase view;
        if (dicView.TryGetValue(name, out view) && view != null)
            return (T)view;
        return null;
    }

    /// <summary>
    /// Puts an effect or other object under the UI root, keeping its local layout.
    /// </summary>
    public void SetChild(Transform child)
    {
        child.SetParent(uiRoot, false);
    }

    private T LoadView<T>(string name) where T : ViewBase
    {
        T view = GetView<T>(name);
        if (view == null)
        {
            GameObject obj = Object.Instantiate(ResourceManager.Load<GameObject>(GameConfigSelf.ResourcesPath_UIView + name));
            obj.name = name;
            obj.transform.SetParent(uiRoot, false);
            view = obj.GetComponent<T>();
            dicView[name] = view;
        }
        // Above every other open view; a view opened again keeps its place on top.
        int depth = 0;
        foreach (KeyValuePair<string, ViewBase> pair in dicView)
        {
            if (pair.Value != null && pair.Value != view && pair.Value.gameObject.activeSelf)
                depth = Mathf.Max(depth, pair.Value.GetComponent<UIPanel>().depth);
        }
        if (!view.gameObject.activeSelf || view.GetComponent<UIPanel>().depth <= depth)
            view.GetComponent<UIPanel>().depth = depth + DepthStep;
        return view;
    }
}
