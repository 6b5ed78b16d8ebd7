using System.Collections.Generic;
using Network;

/// <summary>
/// The player's items, from the login reply, and their use.
/// </summary>
public static class CItemManage
{
    private static Dictionary<int, CItemCell> m_items = new Dictionary<int, CItemCell>();

    public static void UpdateItems(List<common.ItemSpec> items)
    {
        m_items.Clear();
        foreach (common.ItemSpec spec in items)
        {
            CItemCell cell = new CItemCell();
            cell.Init(spec);
            m_items[spec.itemId] = cell;
        }
    }

    /// <summary>
    /// How many of the item the player holds; 0 when none.
    /// </summary>
    public static int GetItemCount(int id)
    {
        CItemCell cell;
        return m_items.TryGetValue(id, out cell) ? cell.ItemCount : 0;
    }

    /// <summary>
    /// The id of the first item row of that type; -1 when none.
    /// </summary>
    public static int GetItemID(ItemType type)
    {
        ItemData data = TableTool.GetTableData<ItemData>().Find(item => item.type == (int)type);
        return data != null ? data.id : -1;
    }

    /// <summary>
    /// Uses one of the item; with buy, the server buys it with gold first.
    /// </summary>
    public static void UseSpecialItem(ItemData item, bool buy)
    {
        request.ItemReq req = new request.ItemReq();
        req.item = new common.ItemSpec { itemId = item.id, itemCount = 1 };
        req.buy = buy;
        Global.SendData(req, TCPGameServerCmds.ITEM_USE, null);
    }
}
