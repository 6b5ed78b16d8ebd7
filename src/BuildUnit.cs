using UnityEngine;

/// <summary>
/// A world map building's link to its point and to the head shown over it.
/// </summary>
public class BuildUnit : MonoBehaviour
{
    private world.PointInfo _pointInfo;
    private MapHeadObjBase _head;

    public world.PointInfo PointInfo
    {
        set { _pointInfo = value; }
    }

    /// <summary>
    /// Takes a head for the point over this building and starts a monster's timeout.
    /// </summary>
    public void Spawn()
    {
        _head = BuildingHeadManage.Spawn(_pointInfo);
        if (_head != null)
        {
            UIFollowTarget follow = _head.GetComponent<UIFollowTarget>();
            if (follow != null)
            {
                follow.SetTarget(transform);
            }
        }
        Refresh();
        MonsterTimeOut timeOut = GetComponent<MonsterTimeOut>();
        if (timeOut != null)
        {
            timeOut.SetData(_pointInfo);
        }
    }

    public void Refresh()
    {
        if (_head != null)
        {
            _head.PointInfo = _pointInfo;
            _head.Refresh();
        }
    }

    public void Despawn()
    {
        if (_head != null)
        {
            BuildingHeadManage.Despawn(_head);
            _head = null;
        }
    }
}
