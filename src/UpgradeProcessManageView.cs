using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The progress bars of the running queues: one bar for each queue and kind of bar.
/// </summary>
public static class UpgradeProcessManageView
{
    private static Dictionary<string, ProgressCommonItem> m_bars = new Dictionary<string, ProgressCommonItem>();

    /// <summary>
    /// Hands the queue's bar of the kind to callBack, making it the first time.
    /// </summary>
    public static void GetNewUpgradeProcess(QueueItem item, PROCESS_TYPE_UI type, LoadComponentHandler callBack)
    {
        string key = item.m_qID + "_" + type;
        ProgressCommonItem bar;
        if (m_bars.TryGetValue(key, out bar) && bar != null)
        {
            callBack(bar);
            return;
        }
        if (type == PROCESS_TYPE_UI.PROCESS_Type_Common)
        {
            GlobalData.NEWUI<ProgressCommonItem>(component =>
            {
                ProgressCommonItem made = (ProgressCommonItem)component;
                made.Bind(item);
                m_bars[key] = made;
                callBack(made);
            }, true);
        }
    }

    /// <summary>
    /// Every bar of the queue runs its hideCallBack and goes.
    /// </summary>
    public static void RemoveUpgradeProcess(int qid)
    {
        foreach (string key in new List<string>(m_bars.Keys))
        {
            if (!key.StartsWith(qid + "_"))
            {
                continue;
            }
            ProgressCommonItem bar = m_bars[key];
            m_bars.Remove(key);
            if (bar == null)
            {
                continue;
            }
            if (bar.hideCallBack != null)
            {
                bar.hideCallBack();
            }
            Object.Destroy(bar.gameObject);
        }
    }
}
