using UnityEngine;

/// <summary>
/// Base of the views that UINodeManager shows: it keeps the node it was shown as, so Close hides
/// that node again.
/// </summary>
public class PopupPanel : MonoBehaviour
{
    /// <summary>
    /// The node this panel was shown as; set by UINodeManager.ShowUINodes.
    /// </summary>
    public UIMANAGE_MUTEX m_nodeId;

    /// <summary>
    /// Runs each time the panel closes (UINodeManager.HideUINode runs it).
    /// </summary>
    public OnClose onClose;

    public virtual void Start()
    {
    }

    /// <summary>
    /// Runs each time UINodeManager shows the panel, after it is active.
    /// </summary>
    public virtual void OnOpen()
    {
    }

    public virtual void Close()
    {
        if (!UINodeManager.Instance.HideUINode(m_nodeId) && onClose != null)
        {
            onClose();
        }
    }

    public void onClickClose()
    {
        Close();
    }
}
