using UnityEngine;

/// <summary>
/// Looks up the children of a view.
/// </summary>
public static class TsTools
{
    /// <summary>
    /// The T of the child at path below parent ("Preview/Top/ChapterAward"), or null.
    /// </summary>
    public static T FindChildCom<T>(Transform parent, string path)
    {
        Transform child = parent.Find(path);
        return child == null ? default(T) : child.GetComponent<T>();
    }

    /// <summary>
    /// The T of the first descendant named name, at any depth, or null.
    /// </summary>
    public static T FindChildren<T>(Transform parent, string name)
    {
        Transform child = FindChildren(parent, name);
        return child == null ? default(T) : child.GetComponent<T>();
    }

    public static Transform FindChildren(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                return child;
            }
            Transform found = FindChildren(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
