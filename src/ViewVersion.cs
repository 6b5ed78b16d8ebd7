using UnityEngine;

/// <summary>
/// The start's version view: the check-version line, a message with one button, and the download
/// progress (slider, tips, size and speed).
/// </summary>
public class ViewVersion : MonoBehaviour
{
    public static ViewVersion instance;

    public GameObject m_checkVersion;
    public GameObject m_messagePanel;
    public UILabel m_message;
    public UIButton m_button;
    public UILabel m_buttonLabel;
    public UISlider m_slider;
    public GameObject m_processTips;
    public UILabel m_tips;
    public UILabel m_size;
    public UILabel m_speed;

    /// <summary>
    /// The bundle part being brought up to date; the message button hands it to its callback.
    /// </summary>
    private BundlePart m_part = BundlePart.BundlePart0;
    private UpdateResourceDelegate m_onClick;

    void Awake()
    {
        instance = this;
        EventDelegate.Add(m_button.onClick, OnClickButton);
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void initPart0()
    {
        initPart(BundlePart.BundlePart0);
    }

    /// <summary>
    /// Starts showing the download of part.
    /// </summary>
    public void initPart(BundlePart part)
    {
        m_part = part;
        gameObject.SetActive(true);
        m_messagePanel.SetActive(false);
        m_slider.value = 0f;
    }

    public void showMessage(string text, string button, UpdateResourceDelegate onClick)
    {
        gameObject.SetActive(true);
        m_messagePanel.SetActive(true);
        m_message.text = text;
        m_buttonLabel.text = button;
        m_onClick = onClick;
    }

    private void OnClickButton()
    {
        m_messagePanel.SetActive(false);
        if (m_onClick != null)
        {
            m_onClick(m_part);
        }
    }

    public void showSlider(bool show)
    {
        m_slider.gameObject.SetActive(show);
    }

    public void showProcessTips(bool show)
    {
        m_processTips.SetActive(show);
    }

    public void showCheckVersion(bool show)
    {
        m_checkVersion.SetActive(show);
    }

    public void hidePanel()
    {
        m_slider.gameObject.SetActive(false);
        m_processTips.SetActive(false);
        m_messagePanel.SetActive(false);
    }

    public void progressCallBack(float value, string filename, string sizeTips, string downLoadSpeed)
    {
        m_slider.value = value;
        m_tips.text = sizeTips;
        m_size.text = filename;
        if (!string.IsNullOrEmpty(downLoadSpeed))
        {
            m_speed.text = downLoadSpeed;
        }
    }

    public void updateSpeed(string downLoadSpeed)
    {
        m_speed.text = downLoadSpeed;
    }
}
