/*
 * Keeps one pool of the heads shown over world map buildings, placed under the UI manager's
 * transform. Init must run before Spawn, which picks a head name from the point's type and takes
 * that head from the pool. Despawn hands a head back to the pool, and Clear destroys the whole
 * pool.
 */
using UnityEngine;
using world;

/// <summary>
/// The pool of the heads shown over world map buildings, on the UI root.
/// </summary>
public static class BuildingHeadManage
{
    private static WorldMapHeadObjPool _pool;

    public static void Init()
    {
        GameObject prefab = Resources.Load<GameObject>(UIPath.getUIPath("WorldMapHeadObjPool"));
        GameObject go = Object.Instantiate(prefab, UIManager.Instance.transform);
        _pool = go.GetComponent<WorldMapHeadObjPool>();
    }

    public static void Clear()
    {
        if (_pool != null)
        {
            Object.Destroy(_pool.gameObject);
            _pool = null;
        }
    }

    /// <summary>
    /// A head for the point by its type, or null for a type that has none.
    /// </summary>
    public static MapHeadObjBase Spawn(PointInfo p)
    {
        string name;
        switch ((WorldPointType)p.pointType)
        {
            case WorldPointType.MONSTER:
                name = "MonsterHeadObj";
                break;
            case WorldPointType.RESOURCE:
                name = "ResHeadObj";
                break;
            // Free and occupied wonders share one head.
            case WorldPointType.FREEDOM_WONDER:
            case WorldPointType.OCCUPY_WONDER:
                name = "WonderHeadObj";
                break;
            case WorldPointType.NPC_CITY:
                name = "CityHeadObj";
                break;
            case WorldPointType.PLAYER_CITY:
                // A player city gets the own-city head only when user info is loaded and the owner
                // id matches the player's id.
                name = GlobalData.m_userInfo != null && p.ownerUid == GlobalData.m_userInfo.userID ? "MyCityHeadObj" : "CityHeadObj";
                break;
            // A type with no head returns before the pool is touched.
            default:
                return null;
        }
        Transform head = _pool.Spawn(name);
        return head == null ? null : head.GetComponent<MapHeadObjBase>();
    }

    public static void Despawn(MapHeadObjBase head)
    {
        // After Clear, a returned head is not handed to any pool.
        if (_pool != null)
        {
            _pool.Despawn(head.transform);
        }
    }
}
