/*
 * Checks the item and shop data managers through their public calls: how adds and removes set item
 * counts, which items the battle list holds, and which commodities each shop type lists or a query
 * returns.
 */
using pb;
using Xunit;

public class ItemRulesTests
{
    static ItemData Item(int type, int count)
    {
        ItemData item = new ItemData(new ItemType { ID = type, Type = type });
        item.SetCount(count);
        return item;
    }

    [Fact]
    public void ItemCountsFollowTheServersTotalsAndTheBattleListHoldsBattleItemsByType()
    {
        ItemDataManager items = new ItemDataManager();
        foreach (ItemData item in new[] { Item(8, 1), Item(3, 2), Item(1, 1), Item(2, 1), Item(5, 1) })
            items.Add(item);
        // Adding type 3 again with a count of 4 gives 4, not 2 + 4: the given count replaces the
        // held one.
        items.Add(Item(3, 4));
        Assert.Equal(4, items.GetItemCount(3));

        items.Remove(3, 1);
        // Removing 2 of type 5 while 1 is held leaves 1, so an oversized removal changes nothing;
        // removing 1 then reaches 0.
        items.Remove(5, 2);
        Assert.Equal(3, items.GetItemCount(3));
        Assert.Equal(1, items.GetItemCount(5));
        items.Remove(5, 1);
        Assert.Equal(0, items.GetItemCount(5));
        Assert.Equal(0, items.GetItemCount(6));

        // First move and money gain work by themselves at the start: not on the bar.
        Assert.Equal(new[] { 3, 8 }, items.QueryBattleItemList().ConvertAll(i => i.GetTypeID()));
    }

    [Fact]
    public void EachShopListsItsOwnCommoditiesOnceByID()
    {
        CommodityDataManager shop = new CommodityDataManager();
        shop.Add(new CommodityData(new CommodityType { ID = 12, Type = (int)e_CommodityType.Item, Price = 30 }));
        shop.Add(new CommodityData(new CommodityType { ID = 1, Type = (int)e_CommodityType.Gem, Price = 6 }));
        shop.Add(new CommodityData(new CommodityType { ID = 11, Type = (int)e_CommodityType.Item, Price = 30 }));
        // This second commodity with ID 12 is dropped: the item list holds 12 once, its price
        // stays 30, and the Gold list holds only the Gem entry with ID 1.
        shop.Add(new CommodityData(new CommodityType { ID = 12, Type = (int)e_CommodityType.Gem, Price = 99 }));
        shop.Add(new CommodityData(new CommodityType { ID = 20, Type = 3 }));

        Assert.Equal(new[] { 12, 11 }, shop.GetDataListByShopType(ShopType.Item).ConvertAll(c => c.GetID()));
        Assert.Equal(new[] { 1 }, shop.GetDataListByShopType(ShopType.Gold).ConvertAll(c => c.GetID()));
        Assert.Equal(30, shop.Query(12).GetPrice());
        Assert.Null(shop.GetDataListByShopType(0));
        Assert.NotNull(shop.Query(20));
    }
}
