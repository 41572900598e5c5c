/*
 * Shows a one-off discount offer from the first DiscountPopup row: its title, old price and the
 * price of the linked shop entry. Each open reads the config again. Buying closes the popup first
 * and then asks the shop module to buy the entry by its config id. Closing by either button clears
 * GameManager's isShowDiscountPopup flag.
 */
using LocalModels;
using LocalModels.Bean;

/// <summary>
/// 首次打折礼包弹窗
/// </summary>
public class DiscountPopupView : ViewBase
{
    private UILabel lblTitle;
    private UILabel lblOldPrice;
    private UILabel lblPrice;
    private UIButton btnBuy;
    private UIButton btnClose;
    private DiscountPopup_Item data;

    protected override void InitView()
    {
        base.InitView();
        lblTitle = transform.Find("lblTitle").GetComponent<UILabel>();
        lblOldPrice = transform.Find("lblOldPrice").GetComponent<UILabel>();
        lblPrice = transform.Find("lblPrice").GetComponent<UILabel>();
        btnBuy = transform.Find("btnBuy").GetComponent<UIButton>();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnBuy.onClick.Add(new EventDelegate(OnBtnBuyClick));
        btnClose.onClick.Add(new EventDelegate(OnClose));
    }

    public override void OnOpen(object value)
    {
        base.OnOpen(value);
        // Only the first row of the table is used.
        data = LocalModelManager.GetSingleton().GetDiscountPopup_ItemModelInstance().GetAllElement()[0];
        Shop_Config config = LocalModelManager.GetSingleton().GetShop_ConfigModelInstance().GetElementById(data.configID);
        lblTitle.text = data.title;
        lblOldPrice.text = data.oldPrice;
        // The shown price comes from the shop point of the config's pointID, not from this row.
        lblPrice.text = ShopItemModule.GetShopPointByID(config.pointID).pricename;
    }

    private void OnBtnBuyClick()
    {
        OnClose();
        ModuleManager.GetShopModule().BuyItem(data.configID);
    }

    public override void OnClose()
    {
        base.OnClose();
        GameManager.Instance.OnShowDiscountPopup(false);
    }

    public override string GetViewName()
    {
        return "DiscountPopupView";
    }
}
