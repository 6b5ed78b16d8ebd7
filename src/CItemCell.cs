/*
 * Wraps one item stack's ItemSpec and lazily resolves, then caches, its ItemClientData table row
 * by item id. Init must be called first; before that the lookup returns null and the count is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using ClientData;
using common;
public class CItemCell
{
    private ItemSpec m_itemSpec;
    private ItemClientData m_itemClientData;

    public int m_id;

    public CItemCell()
    {

    }

    public void Init(ItemSpec p_itemSpec)
    {
        m_itemSpec = p_itemSpec;
        m_id = m_itemSpec.itemId;
        
        // Warms the cache so that IsAviliType, which reads the cached row directly, can answer.
        GetItemData();
    }

    public ItemClientData GetItemData()
    {
        if (m_itemSpec == null)
        {
            return null;
        }

        if (m_itemClientData != null)
        {
            return m_itemClientData;
        }

        m_itemClientData = TableTool.GetTableDataRow<ItemClientData>(TableType.ItemClientData, m_itemSpec.itemId);
        return m_itemClientData;
    }

    public int ItemCount
    {
        get
        {
            if (m_itemSpec == null)
            {
                return 0;
            }
            return m_itemSpec.itemCount;
        }
    }

    public bool IsAviliType(int p_categary, int p_type)
    {
        // Returns false while the row is unresolved, that is, before Init or when the lookup
        // returned null.
        if (m_itemClientData == null)
        {
            return false;
        }
        return m_itemClientData.IsType(p_type);
    }

    public void Clear()
    {
       
    }
}
