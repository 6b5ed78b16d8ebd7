/*
 * Popup with rename buttons. ChangeName looks up the rename item and shows a confirmation through
 * ViewUseItemOption, with the owned count and shop price. The chosen path, either using an owned
 * item or buying then using one, records useType and opens ViewInputName. The entered name is sent
 * with CUserProfile.SendChangeName, with useType 1 passed as the buy flag, and the popup closes.
 * m_itemID, m_changeNameType and useType carry state across these callbacks, so they are set
 * before the input callback reads them.
 */
using UnityEngine;
using table;
using common;
using Network;
using Zaldara;

public class ViewChangeName : PopupPanel
{
    Transform           tr;

    UIButton m_changeNameBtn;
    UIButton m_changeNickNameBtn;

    /// <summary>
    /// Stays -1 until the Name button looks up the rename item.
    /// </summary>
    int m_itemID = -1;
    ChangeNameType m_changeNameType;

    int useType;//0直接使用  1直接购买

    void Awake()
    {
        tr = transform;

        
        m_changeNameBtn = TsTools.FindChildCom<UIButton>(tr, "ChangeName");
        EventDelegate.Add(m_changeNameBtn.onClick, ChangeNameOnClick);

        m_changeNickNameBtn = TsTools.FindChildCom<UIButton>(tr, "ChangeNickName");
        EventDelegate.Add(m_changeNickNameBtn.onClick, ChangeNickNameOnClick);

        
    }

    public override void Start()
    {
        base.Start();
    }

    void ChangeNameOnClick()
    {
         m_itemID = CItemManage.GetItemID(ItemType.ChangeName);
        Change(m_itemID,ChangeNameType .Name);
    }

    void ChangeNickNameOnClick()
    {

    }

    void Change(int itemID, ChangeNameType changeType)
    {
        m_changeNameType = changeType;

        ItemClientData clientData = TableTool.GetTableDataRow<ItemClientData>(TableType.ItemClientData, itemID);
        ItemData  serverData = TableTool.GetTableDataRow<ItemData>(TableType.ItemServerData, itemID);
        int count = CItemManage.GetItemCount(itemID);

        if(clientData==null)
        {
            return;
        }

        string desc = LanguageString.GetLang(clientData.description);
        // The item's description text is formatted with its text_para1 value for the confirmation
        // body.
        string descText = StringUtils.Format(desc,clientData.text_para1);
        string titleStr = LanguageString.GetLang("BB_ui_002");

        // Two callbacks are passed: one for using an owned item and one for buying then using.
        ViewUseItemOption.ShowSureOption(clientData, count, serverData.price_shop, UseItemCallBack, BuyAndUseItemCallBack, descText, titleStr);
       
    }

    void UseItemCallBack()
    {
        // 0 means use an owned item; InputNameCallBack later sends this as a false buy flag.
        useType = 0;


        ViewInputName.ShowViewInputName(m_changeNameType, InputNameCallBack);
      
    }

    void BuyAndUseItemCallBack()
    {
        useType = 1;

        ViewInputName.ShowViewInputName(m_changeNameType, InputNameCallBack);

    }

    void InputNameCallBack(string name)
    {

        // A name is sent only for the Name type.
        if (m_changeNameType == ChangeNameType.Name)
        {
            CUserProfile.SendChangeName(m_itemID, name, useType == 1);

        }
        else if (m_changeNameType == ChangeNameType.NickName)
        {

        }


        // Closes after the send attempt, whichever type was chosen.
        Close();
    }

    //显示界面
    public static void ShowViewChangeName()
    {
      
            UINodeManager.Instance.ShowUINodes<ViewChangeName>(UIMANAGE_MUTEX.UIMANAGE_ViewChangeName, UIManager.Instance.m_anchorCenter.transform, 5.0f, 0.0f, 0.0f, false);
       
    }

    public static void CloseViewChangeName()
    {
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_ViewChangeName, 5.0f);
    }
}
