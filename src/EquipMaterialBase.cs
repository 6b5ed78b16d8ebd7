/*
 * Init loads the equip_material row for an item id into m_equipMaterialData, then calls Refresh,
 * which subclasses override to redraw from that row.
 */
using UnityEngine;

/// <summary>
/// A view of one equipment material: its equip_material row.
/// </summary>
public class EquipMaterialBase : MonoBehaviour
{
    protected Transform tr;
    protected EquipMaterialData m_equipMaterialData;

    protected virtual void Awake()
    {
        // Caches the transform for subclasses.
        tr = transform;
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    public virtual void Refresh()
    {
    }

    public void Init(int itemId)
    {
        m_equipMaterialData = TableTool.GetTableDataRow<EquipMaterialData>(itemId);
        Refresh();
    }
}
