/// <summary>
/// 商店加成页的一行：用钻石购买，在持续时间内生效，同类加成同时只有一个
/// </summary>
public class AdditionPropItem : ItemBase
{
    private UISprite picIcon;
    private UILabel lblName;
    private UILabel lblDesc;
    private UILabel lblTime;
    private UILabel lblPrice;
    private UIButton btnBuy;
    /// <summary>
    /// Set by OnRefresh; while it is null, RefreshTime does nothing.
    /// </summary>
    private AdditionPropData mData;

    protected override void Init()
    {
        base.Init();
        picIcon = transform.Find("picIcon").GetComponent<UISprite>();
        lblName = transform.Find("lblName").GetComponent<UILabel>();
        lblDesc = transform.Find("lblDesc").GetComponent<UILabel>();
        lblTime = transform.Find("lblTime").GetComponent<UILabel>();
        btnBuy = transform.Find("btnBuy").GetComponent<UIButton>();
        // The price label is a child of the buy button, so it is found under that path.
        lblPrice = transform.Find("btnBuy/lblPrice").GetComponent<UILabel>();
    }

    protected override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnBuy.onClick.Add(new EventDelegate(OnBtnBuyClick));
    }

    protected override void OnCancelEvent()
    {
        base.OnCancelEvent();
        // Clear removes every handler on the button, not only the one added in OnRegisterEvent.
        btnBuy.onClick.Clear();
    }

    public void OnRefresh(AdditionPropData data)
    {
        mData = data;
        picIcon.spriteName = data.Data.icon;
        lblName.text = data.Data.name;
        lblDesc.text = data.Data.desc;
        lblPrice.text = data.Data.diamond.ToString();
        // Buying is allowed only while no boost of the same type runs, so at most one of each type
        // is active at a time.
        btnBuy.isEnabled = ModuleManager.GetAdditionPropModule().GetNowAdditionPropData((AdditionPropType)data.Data.type) == null;
        // The time label is shown or hidden only here; RefreshTime just updates its text.
        lblTime.gameObject.SetActive(data.IsRunning);
        RefreshTime();
    }

    void Update()
    {
        // Recomputed every frame; LeftTime rounds up, so 2.3 seconds left shows as 3.
        RefreshTime();
    }

    /// <summary>
    /// 剩余时间
    /// </summary>
    void RefreshTime()
    {
        if (mData != null && mData.IsRunning)
        {
            string h, m, s;
            lblTime.text = ViewTools.TimeToString(out h, out m, out s, mData.LeftTime);
        }
    }

    void OnBtnBuyClick()
    {
        // The diamonds are deducted before the boost starts; the start then fires the refresh
        // events that listeners use.
        if (SingletonSelf<PlayerInfo>.GetSingleton().Diamonds >= mData.Data.diamond)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().Diamonds -= mData.Data.diamond;
            ModuleManager.GetAdditionPropModule().StartAdditionProp(mData);
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tip_LackOfDiamonds);
        }
    }
}
