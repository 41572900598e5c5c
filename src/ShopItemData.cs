using LocalModels.Bean;

/// <summary>
/// 商店中的一条龙
/// </summary>
public class ShopItemData : ItemDataBase
{
    public Shop_Item Data;

    public ShopItemData(Shop_Item data)
    {
        Data = data;
    }

    public MergeItemData GetMergeItemData
    {
        get { return ModuleManager.GetMergeItemModule().GetDataByLevel(Data.itemID); }
    }

    public int BuyCount
    {
        get { return 0; }
        set { }
    }

    public double Price(ShopUnLockType type)
    {
        return 0;
    }
}
