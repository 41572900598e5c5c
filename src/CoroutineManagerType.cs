/// <summary>
/// 协程分组：每组由一个 CoroutineScript 物体运行
/// </summary>
public enum CoroutineManagerType
{
    MergeTween,
}
