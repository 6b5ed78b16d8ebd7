using System;
using System.Collections.Generic;
using Network;
using world;

/// <summary>
/// The world map's points as the server reported them, cached by tile; a point of type 0 is an
/// empty tile and takes its tile out of the cache.
/// </summary>
public static class LoadBigMapInfo
{
    private static readonly Dictionary<long, PointInfo> _points = new Dictionary<long, PointInfo>();

    /// <summary>
    /// The points of an answer to ReqCenterMapInfo, after they were cached.
    /// </summary>
    public static event Action<List<PointInfo>> OnRecvPointsInfo;

    /// <summary>
    /// A point that is gone (its time ran out), by x and y.
    /// </summary>
    public static event Action<int, int> OnRecvRemovePointsInfo;

    /// <summary>
    /// The player's city moved. Nothing sends that push yet.
    /// </summary>
    public static event Action OnRecvCityPosPush;

    private static long Key(int x, int y)
    {
        return ((long)x << 32) | (uint)y;
    }

    public static void ClearAllMapsInfo()
    {
        _points.Clear();
    }

    /// <summary>
    /// Nothing is asked here: WorldMap asks for the points around its centre once its tiles exist.
    /// </summary>
    public static void EnterWorldMap()
    {
    }

    /// <summary>
    /// The cached point at x,y, or null.
    /// </summary>
    public static PointInfo CacheDataWorldPointType(int x, int y)
    {
        PointInfo p;
        return _points.TryGetValue(Key(x, y), out p) ? p : null;
    }

    public static bool HasCacheData(int x, int y)
    {
        PointInfo p = CacheDataWorldPointType(x, y);
        return p != null && p.pointType != (int)WorldPointType.NONE;
    }

    private static void Cache(PointInfo p)
    {
        if (p.pointType == (int)WorldPointType.NONE)
        {
            _points.Remove(Key(p.x, p.y));
        }
        else
        {
            _points[Key(p.x, p.y)] = p;
        }
    }

    /// <summary>
    /// Asks the server for the points around x,y.
    /// </summary>
    public static void ReqCenterMapInfo(int x, int y)
    {
        common.Position pos = new common.Position { x = x, y = y };
        Global.SendData(pos, TCPGameServerCmds.WORLD_MAP_INFO, e =>
        {
            if (e.ErrorCode != 0)
            {
                return;
            }
            WorldPointList list = DataHelper.BytesToObject<WorldPointList>(e.bytesData, 0, e.bytesSize);
            if (list == null)
            {
                return;
            }
            List<PointInfo> points = new List<PointInfo>(list.points);
            foreach (PointInfo p in points)
            {
                Cache(p);
            }
            if (OnRecvPointsInfo != null)
            {
                OnRecvPointsInfo(points);
            }
        });
    }

    /// <summary>
    /// A point whose time ran out: it leaves the cache and the map.
    /// </summary>
    public static void OnPointInfoTimeout(PointInfo p)
    {
        _points.Remove(Key(p.x, p.y));
        if (OnRecvRemovePointsInfo != null)
        {
            OnRecvRemovePointsInfo(p.x, p.y);
        }
    }
}
