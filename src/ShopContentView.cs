/*
 * Holds inspector references for one gift-shop section: its row template, grid and background.
 */
using UnityEngine;

/// <summary>
/// 礼包商店的一块：行模板、排列与背景
/// </summary>
public class ShopContentView : MonoBehaviour
{
    public MonoBehaviour shopItem;
    public UIGrid grid;
    public UIWidget bg;
}
