using UnityEngine;

/// <summary>
/// The head shown over a world map building: what the point is and how it stands.
/// </summary>
public class MapHeadObjBase : MonoBehaviour
{
    public world.PointInfo PointInfo;

    public virtual void Refresh()
    {
    }
}
