/// <summary>
/// 看视频获得龙的界面
/// </summary>
public class VideoGetMergeItemView : ViewBase
{
    public void RefreshUI(int itemId)
    {
    }

    public override string GetViewName()
    {
        return "VideoGetMergeItemView";
    }
}
