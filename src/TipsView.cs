using UnityEngine;

/// <summary>
/// A tip panel shown at the button that asked for it.
/// </summary>
public class TipsView : PopupPanel
{
    private UILabel m_title;
    private UILabel m_content;
    private Vector3 m_shownAt;

    /// <summary>
    /// The number the caller gave with the texts.
    /// </summary>
    public int m_n;

    void Awake()
    {
        m_title = TsTools.FindChildCom<UILabel>(transform, "Lab_Title");
        m_content = TsTools.FindChildCom<UILabel>(transform, "Lab_Content");
    }

    /// <summary>
    /// Keeps the x, y that ShowUINodes put the panel at.
    /// </summary>
    public override void OnOpen()
    {
        m_shownAt = transform.localPosition;
    }

    public void InitTipsContent(string title, string content, int n)
    {
        m_title.text = title;
        m_content.text = content;
        m_n = n;
    }

    public void ResetLoacalPos()
    {
        transform.localPosition = m_shownAt;
    }
}
