/*
 * ShowViewInputName opens the dialog through UINodeManager, then sets the callback, the title and
 * an empty input. Awake has already run by then, because ShowUINodes makes and activates the node
 * before it returns.
 */
using System;
using UnityEngine;

/// <summary>
/// Asks for a name: Btn_Sure hides the dialog and passes on what was typed.
/// </summary>
public class ViewInputName : PopupPanel
{
    private UILabel m_title;
    private UIInput m_input;
    private UIButton m_sure;
    private Action<string> m_onSure;

    void Awake()
    {
        m_title = TsTools.FindChildCom<UILabel>(transform, "Lab_Title");
        m_input = TsTools.FindChildCom<UIInput>(transform, "Input");
        m_sure = TsTools.FindChildCom<UIButton>(transform, "Btn_Sure");
        EventDelegate.Add(m_sure.onClick, OnClickSure);
    }

    public static void ShowViewInputName(ChangeNameType type, Action<string> onSure)
    {
        ViewInputName view = UINodeManager.Instance.ShowUINodes<ViewInputName>(UIMANAGE_MUTEX.UIMANAGE_ViewInputName, UIManager.Instance.m_anchorCenter.transform);
        view.m_onSure = onSure;
        // The title is looked up by the enum member's name, so each ChangeNameType needs a
        // matching language key.
        view.m_title.text = LanguageString.String(type.ToString());
        view.m_input.value = string.Empty;
    }

    private void OnClickSure()
    {
        Close();
        if (m_onSure != null)
        {
            m_onSure(m_input.value);
        }
    }
}
