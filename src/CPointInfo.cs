using UnityEngine;
using world;

/// <summary>
/// The world point whose information is open. The information panel itself is not in this
/// project: opening a point remembers and logs it.
/// </summary>
public static class CPointInfo
{
    public static PointInfo OpenPoint;

    public static void OpenPointInfo(PointInfo p)
    {
        OpenPoint = p;
        Debug.Log(string.Format("[CPointInfo] open {0},{1} type {2}", p.x, p.y, p.pointType));
    }

    public static void Clear()
    {
        OpenPoint = null;
    }
}
