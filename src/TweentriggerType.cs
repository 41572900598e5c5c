/// <summary>
/// 动画触发类型：同一节点下 tweenGroup 相同的 UITweener 一起播放
/// </summary>
public enum TweentriggerType
{
    _selected,
}
