using System;
using UnityEngine;

/// <summary>
/// Asks for a text, starting from the one given: Btn_Sure passes on what was typed, Btn_Cancel
/// runs the cancel callback; either first hides the dialog.
/// </summary>
public class ViewInputStr : PopupPanel
{
    private UILabel m_title;
    private UIInput m_input;
    private Action<string> m_onOk;
    private Action m_onCancel;

    void Awake()
    {
        m_title = TsTools.FindChildCom<UILabel>(transform, "Lab_Title");
        m_input = TsTools.FindChildCom<UIInput>(transform, "Input");
        EventDelegate.Add(TsTools.FindChildCom<UIButton>(transform, "Btn_Sure").onClick, OnClickSure);
        EventDelegate.Add(TsTools.FindChildCom<UIButton>(transform, "Btn_Cancel").onClick, OnClickCancel);
    }

    public static void ShowInputOption(Action<string> onOk, Action onCancel, string text, string title)
    {
        ViewInputStr view = UINodeManager.Instance.ShowUINodes<ViewInputStr>(UIMANAGE_MUTEX.UIMANAGE_ViewInputStr, UIManager.Instance.m_anchorCenter.transform);
        view.m_onOk = onOk;
        view.m_onCancel = onCancel;
        view.m_title.text = title;
        view.m_input.value = text;
    }

    private void OnClickSure()
    {
        Close();
        if (m_onOk != null)
        {
            m_onOk(m_input.value);
        }
    }

    private void OnClickCancel()
    {
        Close();
        if (m_onCancel != null)
        {
            m_onCancel();
        }
    }
}
