/*
 * Two static openers feed one private Show. Show opens the dialog through UINodeManager at the
 * centre anchor, stores both callbacks and the flag, and fills each label. An empty title or
 * button text falls back to a language-table string. Awake finds the labels and buttons by child
 * name and binds both clicks, so it must have run by the time ShowUINodes returns to Show.
 */
using System;
using UnityEngine;

/// <summary>
/// The yes/no confirm and the one-button notice. A button first hides the dialog, then runs its
/// callback, so a callback may open the next confirm.
/// </summary>
public class ViewSureOption : PopupPanel
{
    private UILabel m_title;
    private UILabel m_content;
    private UIButton m_sure;
    private UIButton m_cancel;

    /// <summary>
    /// Either callback may be null; a null one is skipped on click.
    /// </summary>
    private Action m_onSure;
    private Action m_onCancel;

    /// <summary>
    /// True on the gold confirm; kept, and nothing shows an effect of it.
    /// </summary>
    public bool m_flag;

    void Awake()
    {
        m_title = TsTools.FindChildCom<UILabel>(transform, "Lab_Title");
        m_content = TsTools.FindChildCom<UILabel>(transform, "Lab_Content");
        m_sure = TsTools.FindChildCom<UIButton>(transform, "Btn_Sure");
        m_cancel = TsTools.FindChildCom<UIButton>(transform, "Btn_Cancel");
        EventDelegate.Add(m_sure.onClick, OnClickSure);
        EventDelegate.Add(m_cancel.onClick, OnClickCancel);
    }

    public static void ShowSureOption(Action onSure, Action onCancel, string content, string title, string sure = "", string cancel = "", bool flag = false)
    {
        Show(onSure, onCancel, true, content, title, sure, cancel, flag);
    }

    /// <summary>
    /// The one-button notice: Btn_Cancel is hidden.
    /// </summary>
    public static void ShowSureOption(Action onSure, string content, string title = "", string sure = "", string cancel = null, bool flag = false)
    {
        Show(onSure, null, false, content, title, sure, cancel, flag);
    }

    private static void Show(Action onSure, Action onCancel, bool twoButtons, string content, string title, string sure, string cancel, bool flag)
    {
        ViewSureOption view = UINodeManager.Instance.ShowUINodes<ViewSureOption>(UIMANAGE_MUTEX.SureOption, UIManager.Instance.m_anchorCenter.transform);
        view.m_onSure = onSure;
        view.m_onCancel = onCancel;
        view.m_flag = flag;
        view.m_content.text = content;
        // Both null and "" fall back to the language key, so a caller cannot show a blank title or
        // a blank button text.
        view.m_title.text = string.IsNullOrEmpty(title) ? LanguageString.String("TS_tip_003") : title;
        view.ButtonLabel(view.m_sure).text = string.IsNullOrEmpty(sure) ? LanguageString.String("Button_000") : sure;
        view.ButtonLabel(view.m_cancel).text = string.IsNullOrEmpty(cancel) ? LanguageString.String("JZui_006") : cancel;
        // Set after the labels, so the notice's hidden Btn_Cancel still gets its default text.
        view.m_cancel.gameObject.SetActive(twoButtons);
    }

    private UILabel ButtonLabel(UIButton button)
    {
        return TsTools.FindChildCom<UILabel>(button.transform, "Label");
    }

    private void OnClickSure()
    {
        // Read into a local before Close, so the action run is the one this view was shown with,
        // even if the callback opens another confirm that sets the fields again.
        Action onSure = m_onSure;
        Close();
        if (onSure != null)
        {
            onSure();
        }
    }

    private void OnClickCancel()
    {
        Action onCancel = m_onCancel;
        Close();
        if (onCancel != null)
        {
            onCancel();
        }
    }
}
