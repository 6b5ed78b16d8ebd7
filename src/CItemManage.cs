using System.Collections.Generic;

/// <summary>
/// The player's items from the login data, kept as one CItemCell per item.
/// </summary>
public static class CItemManage
{
    private static Dictionary<int, CItemCell> m_items = new Dictionary<int, CItemCell>();

    public static void SetUserItems(List<common.ItemSpec> items)
    {
        m_items.Clear();
        foreach (common.ItemSpec spec in items)
        {
            CItemCell cell = new CItemCell();
            cell.Init(spec);
            m_items[cell.m_id] = cell;
        }
    }

    /// <summary>
    /// How many of the item the player holds; 0 for an item he has none of.
    /// </summary>
    public static int GetItemCount(int id)
    {
        CItemCell cell;
        return m_items.TryGetValue(id, out cell) ? cell.ItemCount : 0;
    }
}
