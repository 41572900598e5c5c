using UnityEngine;

/// <summary>
/// 获得货币时的飞入动画
/// </summary>
public class AddCurrencyTween : MonoBehaviour
{
    public enum Currency
    {
        Gold,
        Diamond,
    }

    public void Show(Currency currency, int depth)
    {
    }
}
