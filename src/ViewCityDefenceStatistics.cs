/*
 * Builds a defence statistics panel for a city building with four sections in a fixed order: wall,
 * trap and hero counts; trap bonus percentages; trap amounts; and wounded traps.
 * ShowCityWallStatistics stores the building data statically before asking the UI manager to show
 * the node, and InitData then reads it. InitData parses the building's description row into
 * section titles and per-section placeholder rows. RefreshUI walks the sections by index, creating
 * title and content items and filling their labels. A section with no live data falls back to its
 * parsed rows, and an empty row shows dashes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using response;
using DG.Tweening;

public class ViewCityDefenceStatistics : ViewStatisticsBase
{
    /// <summary>
    /// One content row; when isEmpty is true, SetContent shows "-" in both labels and ignores title
    /// and content.
    /// </summary>
    private class CellData
    {
        public string title = null;
        public string content = null;
        public bool isEmpty = true;
    }
    /// <summary>
    /// Static so ShowCityWallStatistics can set it before an instance exists; InitData dereferences
    /// it, so the panel must be opened through that method.
    /// </summary>
    private static BuildTempData m_buildTempData = null;

    private BuildingData m_buildData = null;

    private BuildingDesData m_buildingDesData = null;

    private List<string> m_titleList = new List<string>();
    /// <summary>
    /// Keyed by section position in des_static, the same position used for m_titleList and by the
    /// section methods in RefreshUI.
    /// </summary>
    private Dictionary<int, List<CellData>> m_contentCellDataListDic = new Dictionary<int, List<CellData>>();

    public ViewCityDefenceStatistics()
    {

    }

    protected override void Awake()
    {
        base.Awake();
    }
    public override void Start()
    {
        base.Start();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }
    protected override void OnDisable()
    {
        base.OnDisable();
    }

    protected override void InitData()
    {
        base.InitData();

        m_buildData = TableTool.GetTableDataRow<BuildingData>(TableType.BuildingData, m_buildTempData.m_buildID);
        // Integer division drops the last two digits, e.g. ID 10512 gives 105 * 100 = 10500, so
        // every ID in that block of 100 reads the same description row.
        int des_id = m_buildTempData.m_buildID / 100 * 100;
        m_buildingDesData = TableTool.GetTableDataRow<BuildingDesData>(TableType.BuildingDesData, des_id);
        if (m_buildingDesData == null)
        {
            Debug.LogError("m_buildingDesData == null");
            return;
        }

        m_titleList.Clear();
        m_contentCellDataListDic.Clear();
        string des_static = m_buildingDesData.des_static;
        // Sections are separated by ',', a title from its row labels by '|', and row labels by
        // '%'; e.g. "a|b%c,d" gives titles a and d, rows b and c for section 0, and one empty row
        // for section 1.
        string[] desArray = des_static.Split(',');
        for (int i = 0; i < desArray.Length; i++)
        {
            string[] desArray01 = desArray[i].Split('|');
            if (desArray01.Length <= 0)
            {
                continue;
            }
            m_titleList.Add(desArray01[0]);
            m_contentCellDataListDic[i] = new List<CellData>();
            if (desArray01.Length > 1)
            {
                string[] desArray02 = desArray01[1].Split('%');
                for (int j = 0; j < desArray02.Length; j++)
                {
                    CellData tempData = new CellData();
                    tempData.title = desArray02[j];
                    tempData.isEmpty = false;
                    m_contentCellDataListDic[i].Add(tempData);
                }
            }
            // Guarantees each section has at least one row, an empty placeholder, so the fallbacks
            // in TrapInfo and TrapRepair always draw something.
            if (m_contentCellDataListDic[i].Count <= 0)
            {
                m_contentCellDataListDic[i].Add(new CellData());
            }
        }
    }
    protected override void RefreshUI()
    {
        base.RefreshUI();

        if (m_titleList.Count <= 0)
        {
            return;
        }
        // The index passed to each method selects both its title and its fallback rows, so
        // des_static sections must follow this order; a fallback at index 2 or 3 throws
        // KeyNotFoundException when des_static has fewer sections.
        int index = 0;
        DefenceInfo(index);
        index++;

        TrapAdditionInfo(index);
        index++;
        TrapInfo(index);

        index++;
        TrapRepair(index);
    }
    private void DefenceInfo(int p_index)
    {
        Transform titleTr = CreateItem(m_titleItem);
        SetTitle(titleTr, p_index);

        itemTrList.Add(titleTr);

        // Labels come from the table, while values come from GetData by row position, so the
        // labels must be listed in GetData's order.
        List<CellData> cellDataList = m_contentCellDataListDic[p_index];
        for (int i = 0; i < cellDataList.Count; i++)
        {
            Transform itemTr = CreateItem(m_contentItem);
            CellData item = cellDataList[i];
            // Writes the value into the cached CellData, so each refresh replaces the previous
            // content.
            item.content = GetData(i);
            SetContent(itemTr, item);
        }
    }
    /// <summary>
    /// Returns "current/max" for a row position: 0 is wall health, 1 is trap count against
    /// capacity, 2 is defending heroes, and 3 is injured traps against capacity; any other position
    /// returns an empty string.
    /// </summary>
    public string GetData(int p_index)
    {
        if (p_index == 0)
        {
            Int64 maxHealth = CUserWallManage.GetWallMaxHealth();
            Int64 health = CUserWallManage.GetWallHealth();


            return StringUtils.Format("{0}/{1}", health, maxHealth);
        }
        else if (p_index == 1)
        {
            Int64 capacity = CUserTrapManage.GetTrapCapacity();
            Int64 count = CUserTrapManage.GetTrapCount();
            return StringUtils.Format("{0}/{1}", count, capacity);
        }
        else if (p_index == 2)
        {
            Int64 maxDefendHero = CUserWallManage.MaxDefendHero();
            int count = CUserWallManage.HeroCount();
            return StringUtils.Format("{0}/{1}", count, maxDefendHero);
        }
        else if(p_index == 3)
        {
            Int64 capacity = CUserTrapManage.GetTrapCapacity();
            Int64 count = CUserTrapManage.GetTrapInjuredCount();
            return StringUtils.Format("{0}/{1}", count, capacity);
        }
        return string.Empty;
    }
    private void TrapAdditionInfo(int p_index)
    {
        Transform titleTr = CreateItem(m_titleItem);
        SetTitle(titleTr, p_index);

        itemTrList.Add(titleTr);
        float value = 0.0f;
        Int64 total = 0;
        // Fills value with the buffer multiplier for army type 9 under TRAIN_SPEED; a value of 1
        // means no bonus.
        ProductBufferManage.GetProductBufferByID(BufferType.TRAIN_SPEED, "ArmyType", 9, out value, out total);
        List<CellData> cellDataList = new List<CellData>(); 
        CellData data = new CellData();
        data.isEmpty = false;
        data.title = "stat_defence_trap_01";
        // Converts the multiplier to a bonus, e.g. 1.25 gives 25, formatted without rounding.
        float percent = (value - 1.0f) / 1.0f * 100.0f;
        data.content = StringUtils.Format("{0}%", percent);
        cellDataList.Add(data);

        data = new CellData();
        data.isEmpty = false;
        data.title = "stat_defence_trap_02";
        // Converts the same multiplier to a time reduction, e.g. 1.25 gives 0.25 / 1.25 * 100 =
        // 20, shown as "-20.0%" because of the N1 format.
        percent = (value - 1.0f) * 1.0f / value * 100.0f;
        data.content = StringUtils.Format("-{0:N1}%", percent);
        cellDataList.Add(data);
        for (int i = 0; i < cellDataList.Count; i++)
        {
            Transform itemTr = CreateItem(m_contentItem);
            CellData item = cellDataList[i];
            SetContent(itemTr, item);
        }
    }

    private void TrapInfo(int p_index)
    {
        Transform titleTr = CreateItem(m_titleItem);
        SetTitle(titleTr, p_index);
        itemTrList.Add(titleTr);
        List<response.UserTrap> userTrapList = CUserTrapManage.GetAllUserTrap();
        // With no traps, the placeholder rows are drawn and the loop below adds nothing.
        if (userTrapList.Count <= 0)
        {
            List<CellData> cellDataList = m_contentCellDataListDic[p_index];
            for (int i = 0; i < cellDataList.Count; i++)
            {
                Transform itemTr = CreateItem(m_contentItem);
                CellData item = cellDataList[i];
                SetContent(itemTr, item);
            }
        }
        for (int i = 0; i < userTrapList.Count; i++)
        {
            response.UserTrap userTrap = userTrapList[i];
            SoldierClientData soldierClientData = TableTool.GetTableDataRow<SoldierClientData>(TableType.SoldierClient, userTrap.trapId);
            // Skips traps whose ID has no SoldierClient row and traps with no units, so they
            // produce no rows.
            if (soldierClientData == null || userTrap.trapAmount <= 0)
            {
                continue;
            }
            Transform itemTr = CreateItem(m_contentItem);
            CellData item = new CellData(){ isEmpty = false };
            item.title = soldierClientData.name;
            item.content = userTrap.trapAmount.ToString();
            SetContent(itemTr, item);
        }
    }
    private void TrapRepair(int p_index)
    {
        Transform titleTr = CreateItem(m_titleItem);
        SetTitle(titleTr, p_index);
        itemTrList.Add(titleTr);
        Int64 totalCount = CUserTrapManage.GetTrapInjuredCount();

        // Uses the placeholder rows when nothing is injured; the loop still runs, but every trap
        // is skipped because its wounded count is not positive.
        if (totalCount <= 0)
        {
            List<CellData> cellDataList = m_contentCellDataListDic[p_index];
            for (int i = 0; i < cellDataList.Count; i++)
            {
                Transform itemTr = CreateItem(m_contentItem);
                CellData item = cellDataList[i];
                SetContent(itemTr, item);
            }
        }
        List<response.UserTrap> userTrapList = CUserTrapManage.GetAllUserTrap();
        for (int i = 0; i < userTrapList.Count; i++)
        {
            response.UserTrap userTrap = userTrapList[i];
            SoldierClientData soldierClientData = TableTool.GetTableDataRow<SoldierClientData>(TableType.SoldierClient, userTrap.trapId);
            if (soldierClientData == null || userTrap.wounded <= 0)
            {
                continue;
            }
            Transform itemTr = CreateItem(m_contentItem);
            CellData item = new CellData() { isEmpty = false };
            item.title = soldierClientData.name;
            item.content = userTrap.wounded.ToString();
            SetContent(itemTr, item);
        }
    }

    private void SetTitle(Transform titleTr,int p_index)
    {
        // Expects a child named "Label" on the title item.
        UILabel titleCom = TsTools.FindChildCom<UILabel>(titleTr, "Label");
        // Leaves the title text unchanged when des_static has fewer sections than RefreshUI draws.
        if (p_index < m_titleList.Count)
        {
            titleCom.text = LanguageString.String(m_titleList[p_index]);
        }
    }
    private void SetContent(Transform p_contentTr,CellData p_cellData)
    {
        // Content items need children "Des1" for the localized row label and "Des2" for the raw
        // value.
        UILabel des1 = TsTools.FindChildCom<UILabel>(p_contentTr, "Des1");
        UILabel des2 = TsTools.FindChildCom<UILabel>(p_contentTr, "Des2");
        if (p_cellData.isEmpty)
        {
            des1.text = "-";
            des2.text = "-";
        }
        else
        {
            des1.text = LanguageString.String(p_cellData.title);
            des2.text = p_cellData.content;
        }
    }
    #region 显示＆关闭
    /// <summary>
    /// Stores the data before ShowUINodes so that InitData on the new instance can read it; the
    /// mutex ID and layer 5 must match those used in CloseCityWallStatistics.
    /// </summary>
    public static   void ShowCityWallStatistics(BuildTempData p_buildTempData)
    {
        m_buildTempData = p_buildTempData;
        UINodeManager.Instance.ShowUINodes<ViewCityDefenceStatistics>(UIMANAGE_MUTEX.UIMANAGE_ViewCityDefenceStatistics,
            UIManager.Instance.m_anchorCenter.transform, 5, 0, 0f, false, null);
    }
    public static  void CloseCityWallStatistics()
    {
        // Hides the node by the same mutex ID and layer used when showing it.
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_ViewCityDefenceStatistics, 5);
    }
    #endregion
}
