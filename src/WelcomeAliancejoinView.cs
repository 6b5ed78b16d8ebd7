/*
 * Popup that offers to join or create an alliance. Awake wires the two buttons. Each handler
 * closes this popup, then opens the shared join/create view and sets its mode, and the two
 * handlers differ only in the mode they pass.
 */
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;
using UnityEngine;

class WelcomeAliancejoinView : PopupPanel
{
    public UILabel m_Lable_1;
    public UILabel m_Lable_2;
    public UILabel m_Lable_3;
    public UILabel m_Lable_4;
    public UILabel m_Title_Label;
    public UIButton m_JoinAliance_Btn;
    public UIButton m_CreatAliance_Btn;
    Transform tr;

    private void Awake()
    {
        // Awake keeps the transform and attaches the click handlers, so the button fields must
        // already be assigned on the object.
        tr = transform;

        EventDelegate.Add(m_JoinAliance_Btn.onClick, OnJoinAlianceBtnClick);
        EventDelegate.Add(m_CreatAliance_Btn.onClick, OnCreatAlianceBtnClick);
    }

    public override void Start()
    {
        base.Start();
    }
    
    public void OnJoinAlianceBtnClick()//加入联盟
    {
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_Welcome_AliancejoinView, 5f);
        // The welcome popup is hidden before the join/create view is opened, and SetViewLeague is
        // called on the instance that ShowUINodes returns.
        ViewJoinOrCreatAllianc view = UINodeManager.Instance.ShowUINodes<ViewJoinOrCreatAllianc>(UIMANAGE_MUTEX.UIMANAGE_AlianceJoiinCreatView, UIManager.Instance.m_anchorCenter.transform, 5.0f, 0.0f, 0.0f);
        view.SetViewLeague(JoingCreateApply.Type_JoingAliance);

    }
    public void OnCreatAlianceBtnClick()//创建联盟
    {
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_Welcome_AliancejoinView, 5f);
        ViewJoinOrCreatAllianc view = UINodeManager.Instance.ShowUINodes<ViewJoinOrCreatAllianc>(UIMANAGE_MUTEX.UIMANAGE_AlianceJoiinCreatView, UIManager.Instance.m_anchorCenter.transform, 5.0f, 0.0f, 0.0f);
        view.SetViewLeague(JoingCreateApply.Type_CreateAliacne);
    }

}
