/*
 * Holds inspector references for one diamond pack row in the gift shop.
 */
using UnityEngine;

/// <summary>
/// 礼包商店的一个钻石包
/// </summary>
public class Shop_Diamon_Item : MonoBehaviour
{
    public UISprite icon;
    public UILabel numPriceLabel;
    public UILabel numGetLabel;
    public UIButton btn;
    public GameObject super;
    public UILabel nameLabel;
    public GameObject objDes;
}
