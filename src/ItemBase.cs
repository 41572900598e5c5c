using UnityEngine;

/// <summary>
/// 管理列表中Item的基类
/// 此类定义的方法尽量不要进行覆盖
/// </summary>
public class ItemBase : MonoBehaviour
{
    /// <summary>
    /// 初始化时使用
    /// </summary>
    protected virtual void Awake()
    {
        // Init runs before OnRegisterEvent, so handlers can rely on initialized state. Overrides
        // must call base.Awake or both steps are skipped.
        this.Init();
        this.OnRegisterEvent();
    }

    /// <summary>
    /// 系统调用，使组件开始工作，在第一次Update之前系统会调用(初始化的时候)
    /// </summary>
    protected virtual void Start()
    {
    }

    /// <summary>
    /// 当Item组件被设置为可以活动时（第一次被创建时，是不会被调用的）
    /// </summary>
    protected virtual void OnEnable()
    {

    }

    /// <summary>
    /// 当Item组件被设置为禁止活动
    /// </summary>
    protected virtual void OnDisable()
    {

    }

    /// <summary>
    /// 初始化对象（菜单组件的初始化应放在 Awake 中，使用他传入的参数进行初始化，而不是自主加载）
    /// </summary>
    protected virtual void Init()
    {

    }

    /// <summary>
    /// 注册菜单相关事件（此处注册的事件应该为菜单内部之间的事件）
    /// </summary>
    protected virtual void OnRegisterEvent()
    {
    }
    /// <summary>
    /// 系统调用，Item销毁时调用（很重要，很多类对自己销毁是在这个方法里执行数据清理的）
    /// </summary>
    private void OnDestroy()
    {
        // Unity calls OnDestroy only on objects that were once active, so unregistering here pairs
        // with the registering done in Awake.
        this.OnCancelEvent();
    }

    /// <summary>
    /// 取消注册菜单相关事件（此处取消的事件应该为菜单内部之间的事件）
    /// </summary>
    protected virtual void OnCancelEvent()
    {

    }
}
