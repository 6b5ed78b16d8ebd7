/*
 * Bind subscribes Refresh to the queue item's onTick and draws the bar once. OnDestroy
 * unsubscribes, so a destroyed bar is not refreshed.
 */
using System;
using UnityEngine;

/// <summary>
/// A queue's progress bar: the time left and the share done, refreshed on each queue tick.
/// </summary>
public class ProgressCommonItem : MonoBehaviour
{
    public Action hideCallBack;

    private QueueItem m_item;
    private UILabel m_label;
    private UISlider m_slider;

    void Awake()
    {
        m_label = TsTools.FindChildCom<UILabel>(transform, "Label");
        m_slider = TsTools.FindChildCom<UISlider>(transform, "Slider");
    }

    public void Bind(QueueItem item)
    {
        m_item = item;
        item.onTick += Refresh;
        Refresh();
    }

    void OnDestroy()
    {
        if (m_item != null)
        {
            m_item.onTick -= Refresh;
        }
    }

    private void Refresh()
    {
        float left = Mathf.Max(0f, m_item.m_leftTime);
        // The time left is rounded up to whole seconds and the hours do not wrap, so 90061.2 s
        // shows as 25:01:02.
        TimeSpan span = TimeSpan.FromSeconds(Mathf.CeilToInt(left));
        m_label.text = string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
        // The bar fills as time runs out: 30 s left of 120 gives 0.75. A total of zero or less
        // shows it full.
        m_slider.value = m_item.m_totalTime > 0 ? 1f - left / m_item.m_totalTime : 1f;
    }
}
