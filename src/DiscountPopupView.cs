/// <summary>
/// 首次打折礼包弹窗
/// </summary>
public class DiscountPopupView : ViewBase
{
    public override string GetViewName()
    {
        return "DiscountPopupView";
    }
}
