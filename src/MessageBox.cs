/// <summary>
/// A popup with OK and Cancel buttons. Each button runs its optional callback and then hides the
/// MessageBox node through UINodeManager. ShowMessageBox opens the node, sets its text and places
/// it on either the 3D UI layer or the normal UI layer.
/// </summary>
public class MessageBox : PopupPanel
{
    public UIButton m_messageOk; 
    public UIButton m_messageCancel;

    public UILabel m_messageContent;

    public OnBtnClick m_onBtnClickOK;	    //确定
    public OnBtnClick m_onBtnClickCancel;   //取消

    public override void Start()
    {
        // The handlers are added before base.Start runs.
        EventDelegate.Add(m_messageOk.onClick, OnBtnClickOK);
        EventDelegate.Add(m_messageCancel.onClick, OnBtnClickCancel);
        base.Start();
    }

    private void OnBtnClickOK()
    {
        if (m_onBtnClickOK != null)
        {
            m_onBtnClickOK();
        }
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.MessageBox);
    }

    private void OnBtnClickCancel()
    {
        if (m_onBtnClickCancel != null)
        {
            m_onBtnClickCancel();
        }
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.MessageBox);
    }

    public void SetPromptLabel(string str)
    {
        m_messageContent.text = str;
    }

    public static void ShowMessageBox(string content, OnBtnClick onClick = null)
    {
        // The panel comes from UINodeManager under the MessageBox key and is parented to the
        // center anchor.
        MessageBox messbox = UINodeManager.Instance.ShowUINodes<MessageBox>(UIMANAGE_MUTEX.MessageBox, UIManager.Instance.m_anchorCenter.transform);
        messbox.SetPromptLabel(content);
        // A null onClick leaves whatever OK callback the panel already held.
        if (onClick != null)
        {
            messbox.m_onBtnClickOK = onClick;
        }
        // When the hero model view exists, the box is moved under its 3D UI, given the 3DUI layer
        // together with all its children, and centered.
        if (ViewShowHeroModel.Instance != null)
        {
            ViewShowHeroModel.Instance.AddUITo3DUI(messbox.transform);
            NGUITools.SetLayer(messbox.gameObject, UnityEngine.LayerMask.NameToLayer("3DUI"));
            NGUITools.SetChildLayer(messbox.transform, UnityEngine.LayerMask.NameToLayer("3DUI"));
            messbox.transform.localPosition = UnityEngine.Vector3.zero;

            UIPanel panel = messbox.GetComponent<UIPanel>();
            if (panel != null)
            {
                // Depth is raised by 30 only when it is below 50: 20 becomes 50, 49 becomes 79,
                // and 60 is left alone.
                if (panel.depth < 50)
                {
                    panel.depth += 30;
                }
            }
        }
        else
        {
            NGUITools.SetLayer(messbox.gameObject, UnityEngine.LayerMask.NameToLayer("UI"));
            NGUITools.SetChildLayer(messbox.transform, UnityEngine.LayerMask.NameToLayer("UI"));
        }
    }

    public static void ErroCodeFix(int CmdID, int ErrorCode)
    {
        // Looks up the client error table row for the code. Only rows of MESSAGE_BOX type show
        // anything, and they use the row's text as a language key.
        ErrorCodeData error = TableTool.GetTableDataRow<ErrorCodeData>(TableType.ErroCodeClientDatta, ErrorCode);
        if (error.type == (int)EmErrorCodeShow.MESSAGE_BOX)
        {
            MessageBox.ShowMessageBox(LanguageString.GetLang(error.text), null);
        }
        else
        {
            
        }
    }

}
