using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A statistics view: rows made from an inactive title template and an inactive content
/// template, shown again from InitData and RefreshUI each time the view is enabled.
/// </summary>
public class ViewStatisticsBase : PopupPanel
{
    public Transform m_titleItem;
    public Transform m_contentItem;

    /// <summary>
    /// The rows made by the last refresh.
    /// </summary>
    protected List<Transform> itemTrList = new List<Transform>();

    protected virtual void Awake()
    {
    }

    public override void Start()
    {
        base.Start();
    }

    protected virtual void OnEnable()
    {
        InitData();
        RefreshUI();
    }

    protected virtual void OnDisable()
    {
    }

    protected virtual void InitData()
    {
    }

    /// <summary>
    /// Destroys the rows of the last refresh.
    /// </summary>
    protected virtual void RefreshUI()
    {
        GlobalData.DestroyItemList(itemTrList);
        itemTrList.Clear();
    }

    /// <summary>
    /// An active copy of the template, after the rows under its parent.
    /// </summary>
    protected Transform CreateItem(Transform template)
    {
        Transform item = Object.Instantiate(template);
        GlobalData.AddChild(template.parent, item);
        item.gameObject.SetActive(true);
        itemTrList.Add(item);
        return item;
    }
}
