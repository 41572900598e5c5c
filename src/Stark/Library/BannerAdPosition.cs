namespace Stark.Library
{
    /// <summary>
    /// Where a banner is placed on the screen when it is shown.
    /// </summary>
    public enum BannerAdPosition
    {
        Top,
        Bottom,
    }
}
