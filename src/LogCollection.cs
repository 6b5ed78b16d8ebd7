/*
 * Shows Unity log messages as rows in an on-screen grid. LogCallBack receives messages from
 * Application.logMessageReceived, and AddLog clones a template row for each one. m_itemList tracks
 * the rows so ClearOnClick can destroy them.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogCollection : MonoBehaviour
{
    Transform tr;

    /// <summary>
    /// 展示区
    /// </summary>
    Transform m_showTr;
    /// <summary>
    /// 清除按钮
    /// </summary>
    UIButton m_clearBtn;
    /// <summary>
    /// 打开/关闭按钮
    /// </summary>
    UIButton m_openBtn;

    /// <summary>
    /// 滑动条
    /// </summary>
    Transform m_scrollView;

    UIGrid m_grid;
    /// <summary>
    /// 克隆模板
    /// </summary>
    Transform m_cloneItem;

    /// <summary>
    /// 显示列表
    /// </summary>
    private List<Transform> m_itemList = new List<Transform>();

    private bool isOpen;

    private int index;
    // Use this for initialization
    void Awake()
    {
        tr = transform;
    }

    /// <summary>
    /// Must be paired with _OnDisable. Otherwise the handler keeps receiving messages after this
    /// component goes away.
    /// </summary>
    void _OnEnable()
    {
        Application.logMessageReceived += LogCallBack;
    }

    void _OnDisable()
    {
        Application.logMessageReceived -= LogCallBack;
    }


    void ClearOnClick()
    {
        // Destroys rows starting from the end, then clears the list so no destroyed Transform
        // stays in it.
        for (int i = m_itemList.Count - 1; i >= 0; i--)
        {
            Destroy(m_itemList[i].gameObject);
        }
        m_itemList.Clear();

        m_grid.Reposition();
        m_grid.repositionNow = true;
    }

    void OpenOnClick()
    {
        // A click while the panel is open closes it. Opening takes four clicks: starting from
        // index 0, clicks one to three keep it closed. The fourth click makes index 4, which
        // resets it to 0 and opens the panel.
        index++;
        if (isOpen)
        {
            isOpen = false;
        }


        if (index > 3)
        {
            index = 0;
            isOpen = true;
        }

        m_scrollView.gameObject.SetActive(isOpen);

        m_showTr.gameObject.SetActive(isOpen);
    }

    void LogCallBack(string logString, string stackTrace, LogType type)
    {
        if (type == LogType.Log || type == LogType.Warning || type == LogType.Error || type == LogType.Exception ||
            type == LogType.Assert)
        {
            AddLog(logString, type);
        }
    }

    void AddLog(string meg, LogType logType)
    {
        Transform tr = GlobalData.CloneItem(m_grid.transform, m_cloneItem);
        m_itemList.Add(tr);
        tr.gameObject.SetActive(true);
        // Only the message text is shown; the log type is not displayed.
        UILabel lab = TsTools.FindChildCom<UILabel>(tr, "Lab_Text");
        lab.text = meg;

        m_grid.Reposition();
        m_grid.repositionNow = true;
    }
}
