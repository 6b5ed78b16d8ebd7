/*
 * Drives the alliance gift popup: it holds the pool level, experience and key counts, plus a list
 * of gift entries shown through a recycling scroll view. The owner sets the gift list and calls
 * InitLMAlicanceGift before Start runs, because Start reads the list size and draws the labels
 * from those fields. Later changes come from server notices while the panel is enabled, or through
 * SetOpenedGift, ClearTheGift and ClearGotGift, which edit the list or counters and then redraw
 * through RefreshData. A level-up moves at most one level per event, reading the next threshold
 * from the experience table.
 */
using UnityEngine;
using System.Collections.Generic;
using Network;

public class LMAlianceGift : PopupPanel
{
    public UIButton GiftPackBtn;
    
    public UIButton DesSpriteBtn;

    public UILabel GiftPackLev;
    public UISlider GiftPackProcess;
    public UILabel MaxGiftNumLabel;
    public UIButton ClearGiftsBtn;

    public UILabel GiftPromptLabel1;
    public UILabel GiftPromptLabel2;
    public UISprite GiftPicture;
    public UIButton GiftPictureBtn;
    public UILabel LevValueLabel;
    public UILabel TitleLabel;
    public UIPanel PanelClipProcess;
    public UILabel GetGiftNeedLabel;
    public UISprite GetGiftSprite;

    public LoopScrollView loopScrollView;
    public UIGrid grid;

    private int m_giftLev = 0;                //联盟奖池等级
    private int m_giftLevExp = 0;             //联盟奖池经验
    private int m_giftLevupExp = 0;           //联盟奖池到下一级经验
    private int m_keyAmount = 0;              //已有钥匙数量
    private int m_maxKeyAmount = 1;           //最大钥匙数量
    private int getGiftLen = 212;
    private int getGiftWidth = 64;

    // 物品数据
    private ItemClientData itemData;

    public List<alliance.AllianceGift> allianceGiftList;                 //这是联盟当前的礼物， 收到网络协议后， 先处理再显示

    public void SetAllianceGifts(List<alliance.AllianceGift> p_allianceGiftList)
    {
        // Keeps a reference to the caller's list rather than a copy, so later removals and
        // replacements here are seen by whoever else holds it.
        allianceGiftList = p_allianceGiftList;
    }

    public void AddAllianceGift(alliance.AllianceGift gift)
    {
        // The list is created on demand, so gifts can be added before any full list has been set.
        if (allianceGiftList == null) allianceGiftList = new List<alliance.AllianceGift>();
        allianceGiftList.Add(gift);
    }

    public override void Start()
    {
        base.Start();
        // Bar length and height come from the sprite's size, replacing the field defaults before
        // the first RefreshData uses them for the clip width.
        getGiftLen = (int)GetGiftSprite.localSize.x;
        getGiftWidth = (int)GetGiftSprite.localSize.y;
        EventDelegate.Add(ClearGiftsBtn.onClick, ClearGotGift);

        // The list must already be set here, since its Count sizes the scroll view; the delegate
        // is set before Refresh so each pooled row is filled by OnRefreshItem.
        loopScrollView.Init(true);
        loopScrollView.UpdateListItem(allianceGiftList.Count);
        loopScrollView.SetDelegate(OnRefreshItem);
        loopScrollView.Refresh();
        RepositionGrid();
        // 3 has bit 1 set, so the data area is drawn once when the panel opens.
        RefreshData(3);


        // The pack, picture and description buttons each open the same tip text, placed at the
        // pressed button's local position.
        EventDelegate.Add(GiftPackBtn.onClick, delegate()
        {
            TipsView giftPackView = UINodeManager.Instance.ShowUINodes<TipsView>(UIMANAGE_MUTEX.UIMANAGE_TipsView, UIManager.Instance.m_anchorCenter.transform, -1f, GiftPackBtn.gameObject.transform.localPosition.x, GiftPackBtn.gameObject.transform.localPosition.y);
            giftPackView.InitTipsContent(LanguageString.GetLang("alliance_gift_001"), LanguageString.GetLang("alliance_gift_011"), 1);
            giftPackView.ResetLoacalPos();
        });

        EventDelegate.Add(GiftPictureBtn.onClick, delegate()
        {
            TipsView giftPictureView = UINodeManager.Instance.ShowUINodes<TipsView>(UIMANAGE_MUTEX.UIMANAGE_TipsView, UIManager.Instance.m_anchorCenter.transform, -1f, GiftPictureBtn.gameObject.transform.localPosition.x, GiftPictureBtn.gameObject.transform.localPosition.y);
            giftPictureView.InitTipsContent(LanguageString.GetLang("alliance_gift_001"), LanguageString.GetLang("alliance_gift_011"), 1);
            giftPictureView.ResetLoacalPos();
        });
        EventDelegate.Add(DesSpriteBtn.onClick, delegate ()
        {
            TipsView clickItemView = UINodeManager.Instance.ShowUINodes<TipsView>(UIMANAGE_MUTEX.UIMANAGE_TipsView, UIManager.Instance.m_anchorCenter.transform, -1f, DesSpriteBtn.gameObject.transform.localPosition.x, DesSpriteBtn.gameObject.transform.localPosition.y);
            clickItemView.InitTipsContent(LanguageString.GetLang("alliance_gift_001"), LanguageString.GetLang("alliance_gift_011"), 1);
            clickItemView.ResetLoacalPos();
        });
    }

    /// <summary>
    ///refreshLev:按位刷新，1刷新数据区，2刷新排名区，3刷新全部
    /// </summary>
    public void RefreshData(int refreshLev = 1)
    {
        // Only bit 1 is handled: 3 & 1 = 1 redraws, while 2 & 1 = 0 leaves everything unchanged.
        if ((refreshLev & 1) > 0)
        {
            GiftPackLev.text = "Lv." + m_giftLev;
            LevValueLabel.text = m_giftLevExp + "/" + m_giftLevupExp;
            // Fill ratio of the level bar, e.g. 30 of 120 experience gives 0.25.
            GiftPackProcess.value = (float)m_giftLevExp / m_giftLevupExp;

            // Shows the current gift count against the cap parsed from the config value
            // league_gift_max; int.Parse throws if that value is not an integer.
            MaxGiftNumLabel.text = string.Format(LanguageString.GetLang("alliance_gift_006"), allianceGiftList.Count, int.Parse(Global.getConstantConfigParam("league_gift_max")));
            GetGiftNeedLabel.text = m_keyAmount + "/" + m_maxKeyAmount;
            // Clip width grows with the key ratio: with a 212 bar, 1 of 4 keys gives 212*2*0.25+1
            // = 107, and 0 keys gives 1. The key count is cast to float first so the ratio is not
            // truncated to zero.
            PanelClipProcess.baseClipRegion = new Vector4(PanelClipProcess.baseClipRegion.x, PanelClipProcess.baseClipRegion.y, getGiftLen*2 * ((float)m_keyAmount / m_maxKeyAmount) + 1, getGiftWidth);

            GiftPromptLabel1.text = LanguageString.GetLang("alliance_gift_005");
            // The second prompt is set only once InitLMAlicanceGift has found the gift's item.
            if (itemData != null)
                GiftPromptLabel2.text = LanguageString.GetLang(itemData.name);
        }
    }

    /// <summary>
    /// 开启成功
    /// </summary>
    public void SetOpenedGift(alliance.AllianceGift gift)
    {
        // Finds the entry by giftId; because of the break, only the first match from the end is
        // replaced.
        for (int i = allianceGiftList.Count - 1; i >= 0; i--)
        {
            if (allianceGiftList[i].giftId == gift.giftId)
            {
                // Levels up at most once, using the experience already held: 120 of 100 leaves 20,
                // and the next threshold is read from row level+1. If that row is missing, the old
                // threshold stays.
                if (m_giftLevExp > m_giftLevupExp)
                {
                    m_giftLevExp = m_giftLevExp - m_giftLevupExp;
                    m_giftLev++;
                    // 获得升级需要的经验
                    LeagueGiftExpData levelData = TableTool.GetTableDataRow<LeagueGiftExpData>(TableType.LeagueGiftExp, m_giftLev+1);
                    if (levelData != null)
                        m_giftLevupExp = levelData.exp;
                }

                RefreshData();
                // The server's copy replaces the old entry in place, keeping its index for the
                // scroll view.
                allianceGiftList[i] = gift;

                break;
            }
        }
    }

    /// <summary>
    /// 领取成功（清掉这个礼物，但是不带动经验值改变）
    /// </summary>
    public void ClearTheGift(int giftID)
    {
        // Walks backwards so RemoveAt does not shift unchecked entries; only the first match is
        // removed.
        for (int i = allianceGiftList.Count - 1; i >= 0; i--)
        {
            if (allianceGiftList[i].giftId == giftID)
            {
                allianceGiftList.RemoveAt(i);
                break;
            }
        }

        // Redraws the rows and the count label after the removal.
        loopScrollView.Refresh();
        RefreshData();
    }

    public void RefreshScrolView()
    {
        loopScrollView.Refresh();
        RefreshData();
    }

    public void ClearGotGift()
    {
        // The clear request goes out with an empty callback. Opened gifts (openFlag 1) are then
        // dropped locally at once, without waiting for a reply.
        alliance.AllianceReq leagueReq = new alliance.AllianceReq();
        leagueReq.isImmediately = true;
        Global.SendData(leagueReq, TCPGameServerCmds.LM_GIFT_CLEAR, delegate(SocketConnectEventArgs e){
        });

        // Reverse order lets several entries be removed in one pass without skipping any.
        for (int i = allianceGiftList.Count - 1; i >= 0; i--)
        {
            if (allianceGiftList[i].openFlag == 1)
                allianceGiftList.RemoveAt(i);
        }
        loopScrollView.Refresh();
        RefreshData();

    }

    public void RepositionGrid()
    {
        // Does nothing when no grid is assigned.
        if (grid == null) return;
        grid.Reposition();
        grid.repositionNow = true;
    }

    /// <summary>
    /// 刷新礼物列表项
    /// </summary>
    protected virtual void OnRefreshItem(GameObject go, int p_index)
    {
        var itemView = go.GetComponent<LMAlianceGiftItem>();
        if (itemView == null) return;
        alliance.AllianceGift itemData = null;
        // Pooled rows whose index lies outside the list are hidden instead of bound, and Refresh
        // still runs on them.
        if(p_index >= 0 && p_index < allianceGiftList.Count)
        {
            itemData = allianceGiftList[p_index];
            itemView.gameObject.SetActive(true);
        }
        else
        {
            itemView.gameObject.SetActive(false);
        }
        
        if (itemData != null)
        {
            itemView.InitLMGiftItem(itemData);
        }
        itemView.Refresh();
    }

    void Update()
    {
    }


    /// <summary>
    /// 加载提示面板
    /// </summary>
    public void PopTips()
    {
        // Opens the shared tips panel and switches it to the alliance gift type.
        AllPopTips tips = UINodeManager.Instance.ShowUINodes<AllPopTips>(UIMANAGE_MUTEX.UIMANAGE_AllPopTips, UIManager.Instance.m_anchorCenter.transform, 5);
        tips.SetType(AllPopTips_type.Alaince_Gift);
    }

    /// <summary>
    /// 初始化面板
    /// </summary>
    /// <param name="giftLev">奖池等级</param>
    /// <param name="giftLevExp">奖池经验</param>
    /// <param name="keyAmount">现钥匙数量</param>
    /// <param name="currentGiftNum">现有箱子数量</param>
    /// <param name="giftID">赠送的礼物ID</param>
    public void InitLMAlicanceGift(int giftLev, int giftLevExp, int keyAmount, int currentGiftNum, int giftID)
    {
        m_giftLev = giftLev;
        m_giftLevExp = giftLevExp;
        // 获得升级需要的经验
        LeagueGiftExpData levelData = TableTool.GetTableDataRow<LeagueGiftExpData>(TableType.LeagueGiftExp, m_giftLev+1);
        if (levelData != null)
            m_giftLevupExp = levelData.exp;

        // The gift table row maps giftID to an item, whose name later fills the second prompt
        // label.
        LeagueGiftData giftData = TableTool.GetTableDataRow<LeagueGiftData>(TableType.LeagueGift, giftID);
        if (giftData != null)
            itemData = Global.getItemClientData(giftData.item_id);

        m_keyAmount = keyAmount;

        // The key cap is parsed from config league_key, replacing the default of 1; it is the
        // divisor for the key bar.
        m_maxKeyAmount = int.Parse(Global.getConstantConfigParam("league_key"));
    }

    /// <summary>
    /// Paired with the removal in OnDisable, so the panel stops receiving gift notices while it is
    /// disabled.
    /// </summary>
    void OnEnable()
    {
        // 监听协议
        PlayerNetwork.OnRecvAllianceGiftNotice += OnRecvAllianceGiftNotice;
    }

    void OnDisable()
    {
        PlayerNetwork.OnRecvAllianceGiftNotice -= OnRecvAllianceGiftNotice;
    }

    private void OnRecvAllianceGiftNotice(alliance.AllianceGiftNotice giftNotice)
    {
        // The notice carries full key and experience totals, which overwrite the local ones before
        // the same single level-up check used in SetOpenedGift.
        m_keyAmount = giftNotice.giftKeyAmount;
        m_giftLevExp = giftNotice.giftExp;
        if (m_giftLevExp > m_giftLevupExp)
        {
            m_giftLevExp = m_giftLevExp - m_giftLevupExp;
            m_giftLev++;
            // 获得升级需要的经验
            LeagueGiftExpData levelData = TableTool.GetTableDataRow<LeagueGiftExpData>(TableType.LeagueGiftExp, m_giftLev+1);
            if (levelData != null)
                m_giftLevupExp = levelData.exp;
        }

        RefreshData();
    }


}
