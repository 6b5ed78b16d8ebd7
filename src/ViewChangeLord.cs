/*
 * Lists the player's heroes so one can be picked to replace the current lord, and sends that
 * choice to the game server. The lord is the hero whose heroId matches
 * CUserGeneralManage.UserGeneral.heroId. InitView rebuilds two tables from
 * GlobalData.GetAllUserHero: FREE heroes go to Table1 and all others to Table2, with the lord
 * placed first in whichever list its state fits. Each spawned item calls back into HeroItemCall,
 * which toggles m_CurrHero. Each change then refreshes the selected-hero panel, the item states
 * and the change button, in that order. OnChangeLordClick sends CMD_LEADER_CHANGE; its reply
 * handler stores the returned general, closes the popup and shows the role info view.
 */
using UnityEngine;
using System.Collections.Generic;
using common;
using table;
using Network;

public class ViewChangeLord : PopupPanel
{
    #region UI控件
    private UIScrollView         m_HeroScroll;
    private UITable              m_HeroTable;
    
    /// <summary>
    /// Prefab copied once per hero by InitView; Awake never looks it up, so it has to be set on the
    /// component.
    /// </summary>
    public  HeroItemCommon       heroItem;
    #endregion
    
    #region 数据
    /// <summary>
    /// Set by InitView only when a listed hero's heroId matches the current general; if none
    /// matches it keeps its earlier value, which is null on the first build.
    /// </summary>
    private UserHero             m_LordHero;
    /// <summary>
    /// Hero picked as the new lord, or null while nothing is picked; cleared at the end of InitView
    /// and toggled by HeroItemCall.
    /// </summary>
    private UserHero             m_CurrHero;
    
    private Transform            m_LordMsg;
    /// <summary>
    /// Detail panel for m_CurrHero; UpdateHeroMessage hides it while no hero is picked.
    /// </summary>
    private Transform            m_CurrMsg;
    
    private UIButton             m_BtnChangeLord;
    
    /// <summary>
    /// Header above the non-FREE table, visible only when at least one hero lands in that table.
    /// </summary>
    private GameObject           m_HeroUnableTitle;
    
    /// <summary>
    /// Every spawned item from both tables, in display order; UpdateHeroState walks this list to
    /// set highlights.
    /// </summary>
    private List<HeroItemCommon> m_HeroList;
    #endregion
    
    public static void ShowView()
    {
        UINodeManager.Instance.ShowUINodes<ViewChangeLord>(UIMANAGE_MUTEX.UIMANAGER_ViewChangeLord, UIManager.Instance.m_anchorCenter.transform, 0f, 0f, 0f, false);
    }
    
    /// <summary>
    /// Caches child references by path; the Table and HeroUnableTitle lookups depend on ScrollView
    /// being found first.
    /// </summary>
    public void Awake()
    {
        m_HeroScroll            = TsTools.FindChildCom<UIScrollView>      (this.transform, "ScrollView");
        m_HeroTable             = m_HeroScroll.transform.FindChild("Table").GetComponent<UITable>();
        
        m_LordMsg               = TsTools.FindChildCom<Transform>         (this.transform, "Leader");
        m_CurrMsg               = TsTools.FindChildCom<Transform>         (this.transform, "SelectHero");
        
        m_BtnChangeLord         = TsTools.FindChildCom<UIButton>          (this.transform, "btnChangeLord");
        
        m_HeroUnableTitle       = m_HeroTable.transform.FindChild("HeroUnableTitle").gameObject;
    
        m_HeroUnableTitle.gameObject.SetActive(false);
    }
    
    public override void Start()
    {
        base      .Start(); 
        
        // Created here, so InitView, which calls Clear on it, has to run after this line.
        m_HeroList = new List<HeroItemCommon>(); 
        
        InitView  (                         ); 
    }
    
    void InitView()
    {
        // Clearing the list and destroying old children means a repeat call rebuilds the tables
        // instead of appending items.
        m_HeroList.Clear();
        
        Transform    availableTable  = m_HeroTable.transform.FindChild("Table1");
        Transform    unableTable  = m_HeroTable.transform.FindChild("Table2");
        
        NGUITools.DestroyChildren(availableTable);
        NGUITools.DestroyChildren(unableTable);
        
        m_HeroUnableTitle.SetActive(false);
        
        List<UserHero> heroList = GlobalData.GetAllUserHero();
        
        // Sorting first keeps both sub-lists in this order, except that the lord is moved to the
        // front of its list.
        GameTools.SortHeroList(heroList);
        
        List<UserHero> availableHeroList = new List<UserHero>(); 
        List<UserHero> unableHeroList    = new List<UserHero>();
        
        // First pass finds the lord and puts it at the head of its list; break stops at the first
        // match.
        for (int i = 0; i < heroList.Count; i++)
        {
            if (heroList[i].heroId == CUserGeneralManage.UserGeneral.heroId)
            {
                m_LordHero = heroList[i];
                
                if(m_LordHero.state == (int)EmHeroState.FREE)
                    availableHeroList.Add(m_LordHero);
                else 
                    unableHeroList.Add(m_LordHero);
                
                break;
            }
        }
        
        // Second pass skips the lord by reference so it is not added twice. Example: sorted [A
        // free, L lord busy, B free] gives available [A, B] and unable [L].
        for (int i = 0; i < heroList.Count; i++)
        {
            UserHero tmpHero = heroList[i];
            
            if(tmpHero == m_LordHero)
                continue;
            
            if(tmpHero.state == (int)EmHeroState.FREE)
                availableHeroList.Add(tmpHero);
            else 
                unableHeroList.Add(tmpHero);
        }
        
        for (int i = 0; i < availableHeroList.Count; i++)
        {
            // Passing false keeps the prefab's local transform under the table instead of its
            // world position.
            HeroItemCommon tmpHeroItem = Instantiate(heroItem, availableTable, false);
            
            tmpHeroItem.UpdateItem(availableHeroList[i], HeroItemCall);
           
            m_HeroList.Add(tmpHeroItem);
        }
        
        for (int i = 0; i < unableHeroList.Count; i++)
        {
            // Set inside the loop, so the title shows exactly when the unable list is non-empty.
            m_HeroUnableTitle.SetActive(true);
            
            HeroItemCommon tmpHeroItem = Instantiate(heroItem, unableTable, false);
            
            tmpHeroItem.UpdateItem(unableHeroList[i], HeroItemCall);
            
            m_HeroList.Add(tmpHeroItem);
        }
        
        // The inner tables are laid out before the outer table and the scroll view reset, so the
        // outer layout sees their new contents.
        availableTable.GetComponent<UITable>().Reposition();
        unableTable.GetComponent<UITable>().Reposition();
        
        m_HeroTable   .Reposition();
        m_HeroScroll  .ResetPosition();
        
        UpdateHeroMessage(m_LordMsg, m_LordHero);
        // Null hides the selection panel, matching m_CurrHero being cleared just below.
        UpdateHeroMessage(m_CurrMsg, null);
        
        m_CurrHero = null;
        
        UpdateHeroState  ();
        UpdateButtonState();
    }
    
    #region 按钮事件
    /// <summary>
    /// Clicking the lord shows lord_change_004 and clicking a non-FREE hero shows lord_change_006;
    /// neither changes the pick. Otherwise, clicking the picked hero again deselects it and
    /// clicking another hero switches the pick.
    /// </summary>
    void HeroItemCall(HeroItemCommon item)
    {
        if (item.UserHero.heroId == CUserGeneralManage.UserGeneral.heroId)
        {
            UIManager.Instance.AddHudText(LanguageString.String("lord_change_004"));
            return;
        }
        
        if (item.UserHero.state != (int)EmHeroState.FREE)
        {
            UIManager.Instance.AddHudText(LanguageString.String("lord_change_006"));
            return;
        }
        
        if(item.UserHero == m_CurrHero)
            m_CurrHero = null;
        
        else          
            m_CurrHero = item.UserHero;
        
        UpdateHeroMessage(m_CurrMsg, m_CurrHero);
        UpdateHeroState  (                     );
        UpdateButtonState(                     );
    }
    
    /// <summary>
    /// The checks run in priority order: the current pick gets Current; the lord and any non-FREE
    /// hero get Selected, which marks them as unpickable; all others get Normal.
    /// </summary>
    void UpdateHeroState()
    {
        for (int i = 0; i < m_HeroList.Count; i++)
        {
            HeroItemCommon itemHero = m_HeroList[i];
            
            if(m_CurrHero == itemHero.UserHero) 
            {
                itemHero.UpdateSelectState(SelectState.Current );
            }
            else if(itemHero.UserHero.heroId == CUserGeneralManage.UserGeneral.heroId || itemHero.UserHero.state != (int)EmHeroState.FREE)
            {
                itemHero.UpdateSelectState(SelectState.Selected);
            }
            else 
            {
                itemHero.UpdateSelectState(SelectState.Normal  );
            }
        }
    }
    
    void UpdateButtonState()
    {
        // True only when a hero is picked and it is not the lord; the button is toggled through
        // the component's enabled flag.
        bool canChange = (m_CurrHero != null && m_CurrHero.heroId != CUserGeneralManage.UserGeneral.heroId);
        
        m_BtnChangeLord.enabled = canChange;
    }
    
    /// <summary>
    /// Checks run in order: the lord must be FREE (lord_change_008), a pick must exist (silent
    /// return), and the pick must be FREE (lord_change_006).
    /// </summary>
    public void OnChangeLordClick()
    {
        if (m_LordHero.state != (int)EmHeroState.FREE)
        {
            UIManager.Instance.AddHudText(LanguageString.String("lord_change_008"));
            
            return;
        }
        
        if (m_CurrHero == null)
        {
            return;
        }
        
        if (m_CurrHero.state != (int)EmHeroState.FREE)
        {
            UIManager.Instance.AddHudText(LanguageString.String("lord_change_006"));
            
            return;
        }
        
        // The request object carries only the picked heroId.
        UserHero sendMsg    = new UserHero();
        
        sendMsg.heroId      = m_CurrHero.heroId;
        
        OnReceiveServerMsgHandler callBack = new OnReceiveServerMsgHandler
        (
            (SocketConnectEventArgs e)=>
            {
                // The reply bytes are read as a UserGeneral and stored before OnCloseView, so the
                // role info view opened there comes after the new lord is in place.
                UserGeneral general = DataHelper.BytesToObject<UserGeneral>(e.bytesData, 0, e.bytesSize);
                
                CUserGeneralManage.UpdateUserGeneral(general);
                
                OnCloseView();
                
                UIManager.Instance.AddHudText(LanguageString.String("lord_change_005"));
            } 
        );
        
        Global.SendData<UserHero>(sendMsg, TCPGameServerCmds.CMD_LEADER_CHANGE, callBack);
    }
    
    /// <summary>
    /// A null hero hides the panel; otherwise it fills icon, name, level, quality border, rank,
    /// soldier type, soldier count and soldier label.
    /// </summary>
    void UpdateHeroMessage(Transform parent, UserHero userHero)
    {
        if(userHero == null)
        {
            parent.gameObject.SetActive(false);
            
            return;
        }
        
        parent.gameObject.SetActive(true);
        
        parent.FindChild("icon")      .GetComponent<UISprite>().spriteName = userHero.ClientData.icon;
        parent.FindChild("name")      .GetComponent<UILabel> ().text       = LanguageString.String(userHero.ClientData.name);
        parent.FindChild("lab_level") .GetComponent<UILabel> ().text       = userHero.level.ToString();
        parent.FindChild("border")    .GetComponent<UISprite>().spriteName = userHero.StrQuality;
        
        MilitaryRankData  data  = TableTool.GetTableDataRow<MilitaryRankData>(userHero.ClientData.militaryRank);
        
        string soldierNumber    = "0";
        
        // The soldier count comes from the second '|' field only when there are exactly two
        // fields; "x|500" shows 500, while "500" shows 0.
        string[] buffFields = data.buff.Split('|');
        
        if(buffFields.Length == 2)
        {
            soldierNumber = buffFields[1];
        }
        
        parent.FindChild("icon_rank")   .GetComponent<UISprite>().spriteName = userHero.rank.ToString();
        parent.FindChild("icon_soldier").GetComponent<UISprite>().spriteName = "icon_soldierType_" + userHero.ClientData.corpsType.ToString();
        parent.FindChild("lab_number")  .GetComponent<UILabel> ().text       = soldierNumber;
        // corpsType is lowered by one and padded to three digits, so corpsType 3 looks up
        // "SBtype_002".
        parent.FindChild("lab_soldier") .GetComponent<UILabel> ().text       = LanguageString.GetLang("SBtype_" + (userHero.ClientData.corpsType - 1).ToString("000"));
    }
    
    /// <summary>
    /// Closes this popup first, then opens the role info view with argument 0.
    /// </summary>
    public void OnCloseView()
    {
        onClickClose();
        
        ViewRoleInfo.ShowView(0);
    }
    #endregion
}
