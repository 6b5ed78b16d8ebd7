using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of clones of its inactive child "Item", named Item_0, Item_1... under its UIGrid; a
/// delegate fills each clone by its index.
/// </summary>
public class LoopScrollView : MonoBehaviour
{
    private GameObject m_item;
    private UIGrid m_grid;
    private List<GameObject> m_items = new List<GameObject>();
    private Action<GameObject, int> m_onRefresh;

    public void Init(bool b)
    {
        m_item = TsTools.FindChildren<Transform>(transform, "Item").gameObject;
        m_item.SetActive(false);
        m_grid = GetComponentInChildren<UIGrid>(true);
    }

    /// <summary>
    /// Keeps count clones, adding or destroying them at the end.
    /// </summary>
    public void UpdateListItem(int count)
    {
        while (m_items.Count < count)
        {
            GameObject item = GlobalData.CloneItem(m_grid.transform, m_item.transform).gameObject;
            item.name = "Item_" + m_items.Count;
            item.SetActive(true);
            m_items.Add(item);
        }
        while (m_items.Count > count)
        {
            Destroy(m_items[m_items.Count - 1]);
            m_items.RemoveAt(m_items.Count - 1);
        }
    }

    public void SetDelegate(Action<GameObject, int> onRefresh)
    {
        m_onRefresh = onRefresh;
    }

    public void Refresh()
    {
        for (int i = 0; i < m_items.Count; i++)
        {
            m_onRefresh(m_items[i], i);
        }
    }
}
