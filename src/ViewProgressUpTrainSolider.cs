using System;
using UnityEngine;

/// <summary>
/// The progress bar of a hero's rank-up queue: runs onFinish once when the queue's time is up.
/// </summary>
public class ViewProgressUpTrainSolider : MonoBehaviour
{
    public Action onFinish;

    private QueueItem m_item;
    private bool m_finished;

    public void Bind(QueueItem item)
    {
        m_item = item;
        item.onTick += OnTick;
    }

    void OnDestroy()
    {
        if (m_item != null)
        {
            m_item.onTick -= OnTick;
        }
    }

    private void OnTick()
    {
        if (m_finished || m_item.m_leftTime > 0)
        {
            return;
        }
        m_finished = true;
        if (onFinish != null)
        {
            onFinish();
        }
    }
}
