using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows each view as one node, made from its prefab when shown and ended when hidden, so the next
/// show makes it anew.
/// </summary>
public class UINodeManager
{
    private static UINodeManager _instance;

    public static UINodeManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UINodeManager();
            }
            return _instance;
        }
    }

    private Dictionary<UIMANAGE_MUTEX, GameObject> m_nodes = new Dictionary<UIMANAGE_MUTEX, GameObject>();

    /// <summary>
    /// Shows node id as the prefab that UIPath gives for T, at (x, y) under parent (the centre
    /// anchor when null): made when it is not shown, the same node when it is.
    /// </summary>
    public T ShowUINodes<T>(UIMANAGE_MUTEX id, Transform parent = null, float layer = 5f, float x = 0f, float y = 0f, bool b = true, object param = null) where T : Component
    {
        if (parent == null)
        {
            parent = UIManager.Instance.m_anchorCenter.transform;
        }
        GameObject node;
        if (!m_nodes.TryGetValue(id, out node) || node == null)
        {
            GameObject prefab = Resources.Load<GameObject>(UIPath.getUIPath(typeof(T).Name));
            node = Object.Instantiate(prefab, parent);
            m_nodes[id] = node;
        }
        else if (node.transform.parent != parent)
        {
            node.transform.SetParent(parent, false);
        }
        node.transform.localPosition = new Vector3(x, y, 0f);
        T view = node.GetComponent<T>();
        PopupPanel panel = view as PopupPanel;
        if (panel != null)
        {
            panel.m_nodeId = id;
        }
        node.SetActive(true);
        if (panel != null)
        {
            panel.OnOpen();
        }
        return view;
    }

    /// <summary>
    /// The shown node's T, or null when the node is not shown.
    /// </summary>
    public T GetUINode<T>(UIMANAGE_MUTEX id) where T : Component
    {
        GameObject node;
        if (m_nodes.TryGetValue(id, out node) && node != null && node.activeSelf)
        {
            return node.GetComponent<T>();
        }
        return null;
    }

    /// <summary>
    /// Hides the node, runs a shown panel's onClose, then destroys and forgets the node. True when a
    /// shown node was hidden.
    /// </summary>
    public bool HideUINode(UIMANAGE_MUTEX id, float layer = 5f)
    {
        GameObject node;
        if (!m_nodes.TryGetValue(id, out node) || node == null || !node.activeSelf)
        {
            return false;
        }
        m_nodes.Remove(id);
        node.SetActive(false);
        PopupPanel panel = node.GetComponent<PopupPanel>();
        if (panel != null && panel.onClose != null)
        {
            panel.onClose();
        }
        Object.DestroyImmediate(node);
        return true;
    }
}
