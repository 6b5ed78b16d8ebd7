/*
 * A material cell in a list: it binds a MaterialCell and, on top of the EquipMaterialBase refresh,
 * shows the cell's count and localized name.
 */
using UnityEngine;
using System;

public class MaterialtArkItem : EquipMaterialBase
{
    private UIButton m_btn;
    private UILabel m_countLabel;
    private UILabel m_nameLabel;

    private MaterialCell m_materialCell;

	// Use this for initialization
    protected override void Awake()
    {
        base.Awake();

        m_btn = this.GetComponent<UIButton>();

        EventDelegate.Add(m_btn.onClick, BtnOnClick);

        m_countLabel = TsTools.FindChildCom<UILabel>(tr, "CountLabel");
        m_nameLabel = TsTools.FindChildCom<UILabel>(tr, "NameLabel");
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    public void Init(MaterialCell materialCell)
    {
        // A null cell is stored but stops here, so Refresh then leaves the labels unchanged.
        // Otherwise the Init overload taking the cell's ItemID runs.
        m_materialCell = materialCell;
        if (m_materialCell==null)
        {
            return;
        }
        Init(m_materialCell.ItemID);
    }

    public override void Refresh()
    {
        base.Refresh();

        // The labels are set only once both the base material data and the cell are present.
        if (m_equipMaterialData==null || m_materialCell == null)
        {
            return;
        }

        m_countLabel.text = m_materialCell.ItemCount.ToString();
        m_nameLabel.text = LanguageString.String(m_equipMaterialData.name);
    }

    private void BtnOnClick()
    {
        // A click only writes a log entry.
        Debug.LogError("BtnOnClick");
    }
}
