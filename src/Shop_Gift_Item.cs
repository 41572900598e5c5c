/*
 * Holds inspector references for one gift pack row, including its timer label.
 */
using UnityEngine;

/// <summary>
/// 礼包商店的一个礼包
/// </summary>
public class Shop_Gift_Item : MonoBehaviour
{
    public GameObject group_bargain;
    public UISprite icon;
    public UILabel numPriceLabel;
    public UILabel nameLabel;
    public UILabel timerLabel;
    public GameObject objMoneyIcon;
    public UIButton btn;
}
