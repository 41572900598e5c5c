/// <summary>
/// 看视频获得龙的界面
/// </summary>
public class VideoGetMergeItemView : ViewBase
{
    UISprite picIcon;
    UILabel lblName;
    UIButton btnClose;

    protected override void InitView()
    {
        base.InitView();
        // Find returns null when a child of this path is missing, so the prefab has to keep these
        // names.
        picIcon = transform.Find("GroupInfo/picIcon").GetComponent<UISprite>();
        lblName = transform.Find("GroupInfo/lblName").GetComponent<UILabel>();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnClose));
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        // Clear removes every click listener of the button, not only OnClose.
        btnClose.onClick.Clear();
    }

    /// <summary>
    /// Shows the dragon the video gave; itemId is its level (Shop_Item.itemID).
    /// </summary>
    public void RefreshUI(int itemId)
    {
        MergeItemData data = ModuleManager.GetMergeItemModule().GetDataByLevel(itemId);
        // The atlas is set before the sprite name, so the name is looked up in the dragon atlas.
        picIcon.atlas = GameManager.Instance.atlas_Dragon;
        picIcon.spriteName = data.Data.cellIconName;
        lblName.text = data.Data.name;
    }

    public override string GetViewName()
    {
        return "VideoGetMergeItemView";
    }
}
