/*
 * Base behaviour for a UI view that pairs setup with teardown. Awake runs InitView and then
 * OnRegisterEvent, and OnDestroy runs OnCancelEvent, so a subclass registers in one override and
 * unregisters in the other. OnOpen shows the object. OnClose stops the reward ad display, hides
 * the object and resets its panel depth.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// View基类
/// </summary>
public class ViewBase : MonoBehaviour
{
    UITexture picBg;
    /// <summary>
    /// 界面是否互斥
    /// </summary>
    private bool isMutex;
    public bool isChangeBg=false;
    /// <summary>
    /// 初始化时使用
    /// </summary>
    protected virtual void Awake()
    {
        this.InitView();
        this.OnRegisterEvent();
    }
    private void OnEnable()
    {
        if (picBg == null)
            return;
    }

    /// <summary>
    /// 系统调用，使组件开始工作，在第一次Update之前系统会调用(初始化的时候)
    /// </summary>
    private void Start()
    {

    }
    /// <summary>
    /// 在实现打开接口之前提供数据实体。
    /// </summary>
    public virtual void OnOpen()
    {
        this.gameObject.SetActive(true);

    }

    /// <summary>
    /// 数据获取后调用（从网络，数据库等数据加载模块获得相关数据后回调此接口），由于存在网络数据加载消息滞后问题，也需要相关处理。
    /// </summary>
    /// <param name="value"></param>
    public virtual void OnOpen(object value)
    {
        this.gameObject.SetActive(true);
    }

    public bool IsMutex
    {
        get { return isMutex; }
        set { isMutex = value; }
    }

    /// <summary>
    /// 此处添加菜单的注册事件
    /// </summary>
    public virtual void OnRegisterEvent()
    {

    }
    /// <summary>
    /// 此处取消菜单的注册事件
    /// </summary>
    public virtual void OnCancelEvent()
    {

    }

   public virtual void OnClose()
    {
        SDKManager.Instance.StopShowRewardAD(true);
        this.gameObject.SetActive(false);
        // Needs a UIPanel on this same object; the depth goes back to 100 each time the view
        // closes.
        this.GetComponent<UIPanel>().depth = 100;
    }

    /// <summary>
    /// 初始化相关视图
    /// </summary>
    protected virtual void InitView()
    {
        // This runs from Awake, so isChangeBg must already be set, for example in the inspector,
        // before the object wakes.
        if (!isChangeBg)
            return;
        if(transform.Find("GroupBackGround/picBg")!=null)
        {
            picBg = transform.Find("GroupBackGround/picBg").GetComponent<UITexture>();
            if (picBg != null)
            {
                picBg.mainTexture = GameManager.Instance.picBg;
            }
        }
        // If both children exist, picBg ends up holding this second image rather than the first.
        if (transform.Find("GroupBackGround/picBg (1)") != null)
        {
            picBg = transform.Find("GroupBackGround/picBg (1)").GetComponent<UITexture>();
            if (picBg != null)
            {
                // Black at alpha 0.5, so this image becomes a half-transparent dark layer.
                picBg.color=new Color(0,0,0, 0.5f);
            }
        }

    }

    public virtual string GetViewName()
    {
        return string.Empty;
    }
    /// <summary>
    /// 系统调用，GameObject销毁时调用（很重要，很多类对自己销毁是在这个方法里执行数据清理的）
    /// </summary>
    private void OnDestroy()
    {
        this.OnCancelEvent();
    }

}
