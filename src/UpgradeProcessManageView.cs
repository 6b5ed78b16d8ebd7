using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The progress bars of the running queues: one bar for each queue and kind of bar.
/// </summary>
public static class UpgradeProcessManageView
{
    private static Dictionary<string, Component> m_bars = new Dictionary<string, Component>();

    /// <summary>
    /// Hands the queue's bar of the kind to callBack, making it the first time.
    /// </summary>
    public static void GetNewUpgradeProcess(QueueItem item, PROCESS_TYPE_UI type, LoadComponentHandler callBack)
    {
        string key = item.m_qID + "_" + type;
        Component bar;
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
        else if (type == PROCESS_TYPE_UI.PROCESS_Type_UpHeroRank)
        {
            GlobalData.NEWUI<ViewProgressUpTrainSolider>(component =>
            {
                ViewProgressUpTrainSolider made = (ViewProgressUpTrainSolider)component;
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
            Component bar = m_bars[key];
            m_bars.Remove(key);
            if (bar == null)
            {
                continue;
            }
            ProgressCommonItem common = bar as ProgressCommonItem;
            if (common != null && common.hideCallBack != null)
            {
                common.hideCallBack();
            }
            Object.Destroy(bar.gameObject);
        }
    }
}
