/*
 * Drives the world map scene: camera position, touch input, and the buildings shown on visible
 * tiles. Point data from the server or the tile cache goes into one queue, and LateUpdate drains
 * it. It spawns or updates a pooled building per tile id, or removes the building for NONE points.
 * Update tracks the center tile. Once the center settles far enough from the last requested one,
 * it drops buildings on tiles no longer loaded and asks the server for the new center. Clicks
 * resolve to a cached point, preferring a nearby wonder, and open the point info panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BitBenderGames;
using world;

/// <summary>
/// 游戏主界面的底图
/// </summary>
public class WorldMap : MonoBehaviour
{
    /// <summary>
    /// Only the first Awake registers the instance. OnDestroy clears it only if it still points to
    /// this object.
    /// </summary>
    public static WorldMap Instance = null;
    /// <summary>
    /// 主地图的中心从程序转到世界坐标
    /// </summary>
    public static Vector3 m_middleInWorldPos = Vector3.zero;

    /// <summary>
    /// A nonzero value means a pending jump. Start moves there, reports it as the center, then
    /// resets it to zero. Because zero means "none", tile (0,0) cannot be a jump target.
    /// </summary>
    public static Vector3 JumpWorldPos = Vector2.zero;
  

    /// <summary>
    /// Called with the new center tile at Start, on drag stop, and from Update when the center
    /// changes while the camera is not being dragged.
    /// </summary>
    public static Action<XY> OnMapCenterChange;
    /// <summary>
    /// Called once in Start and then cleared, so a registered callback runs for one map entry only.
    /// </summary>
    public static OnEnteredMap OnEnterMap;

    /// <summary>
    /// 瓦片地图
    /// </summary>
    [SerializeField]
    protected TileCal45 TileCal;
    [SerializeField]
    protected TiledMap TiledMap;
    public TiledMap TiledMapInstance
    {
        get {
            return this.TiledMap;
        }
    }
    [SerializeField]
    protected MobileTouchCamera TouchCamera;
    [SerializeField]
    protected TouchInputController TouchController;

    [SerializeField]
    protected WorldMapObjPool ObjPool;
    [SerializeField]
    protected WorldMapEffectObjPool EffectObjs;

    public WorldMapEffectObjPool EffectObjPool
    {
        get {
            return this.EffectObjs;
        }
    }

    private int _frames;
    /// <summary>
    /// The center tile last sent to the server. It is (0,0) until the first request.
    /// </summary>
    private XY _lastSendCenter;
    private bool _sceneIsLoaded = false;
    private RaycastHit _raycast;

    /// <summary>
    /// Filled by both receive handlers and drained in LateUpdate, so buildings are created over
    /// several frames.
    /// </summary>
    private readonly Queue<PointInfo> _PointsQueue = new Queue<PointInfo>();
    /// <summary>
    /// Keyed by tile id from FetchTileId, which allows at most one building per tile.
    /// </summary>
    private readonly Dictionary<int, WorldBuildingType> BuildingDict = new Dictionary<int, WorldBuildingType>();

    private void Awake()
    {
        if (WorldMap.Instance == null)
        {
            WorldMap.Instance = this;
        }

        LoadBigMapInfo.ClearAllMapsInfo();
        isClicking = false;
        BuildingHeadManage.Init();
    }
    /// <summary>
    /// Spawns a model for the point without positioning it or recording it in BuildingDict, unlike
    /// AddWorldBuilding.
    /// </summary>
    public WorldBuildingType GetBuildingModel(PointInfo pointInfo)
    {
        var objname = Logic.WorldMap.WorldMapObjs.GetWordObj(pointInfo);
        Transform trans = ObjPool.Spawn(objname);
        return trans.GetComponent<WorldBuildingType>();
    }
    void Start()
    {
        XY InitPosion = new XY(GlobalData.RoleData.X, GlobalData.RoleData.Y);
        // The role's own position is the default start. A pending jump below overrides both the
        // camera and the reported center.
        MoveScreenToPointXY(GlobalData.RoleData.X, GlobalData.RoleData.Y);
        LoadBigMapInfo.EnterWorldMap();

        if (OnEnterMap != null)
        {
            OnEnterMap();
            OnEnterMap = null;
        }

        //迁城
        if (JumpWorldPos != Vector3.zero)
        {
            MoveScreenToPointXY((int)JumpWorldPos.x, (int)JumpWorldPos.y);
            InitPosion = new XY((int)JumpWorldPos.x, (int)JumpWorldPos.y);
            JumpWorldPos = Vector3.zero;
        }

        if (OnMapCenterChange != null)
        {
            OnMapCenterChange(InitPosion);
        }
    }
    /// <summary>
    /// Set for 0.6 seconds after a map click. While it is set, CheckOnUpdate keeps the touch
    /// controller disabled, so new presses do not reach the map.
    /// </summary>
    bool isClicking = false;
    void OnEnable()
    {
        isClicking = false;
        // EventManager may not exist yet, in which case the load event is not subscribed and
        // _sceneIsLoaded stays false.
        if (EventManager.instance != null)
        {
            EventManager.instance.Subscribe(EventManagerType.LoadSceneFinished, OnKindomLoaded);
        }
        // Every subscription here is removed in OnDisable, so handlers do not pile up across
        // enable cycles.
        TouchController.OnDragStop += TouchControllerOnOnDragStop;
        TouchController.OnDragStart += TouchControllerOnOnDragStart;
        TouchController.OnInputClick += TouchControllerOnClick;
        LoadBigMapInfo.OnRecvPointsInfo += OnRecvPointsInfo;
        LoadBigMapInfo.OnRecvCityPosPush += OnRecvCityPosPush;
        TiledMap.OnLoadCachePointsInfo  += OnRecvCachePoints;
        LoadBigMapInfo.OnRecvRemovePointsInfo += OnRecvRemovePointsInfo;
    }

    private void OnRecvCityPosPush()
    {
        // On confirm, moves back to the role's position and selects that tile.
        ViewSureOption.ShowSureOption(() => 
        {
            MoveScreenToPointXY(GlobalData.RoleData.X, GlobalData.RoleData.Y, true);
        }, LanguageString.String("wonder_info_040"));
    }

    void OnRecvRemovePointsInfo(int x, int y)
    {
        RemoveWorldBuilding(x, y);
    }

    void TouchControllerOnOnDragStart(Vector3 pos, bool isLongTap)
    {
        // Starting a drag shows the grid and closes any open point info. Drag stop hides the grid
        // again.
        this.TiledMapInstance.FadeInGrid(true);
        CPointInfo.Clear();
    }

    private void OnRecvPointsInfo(List<PointInfo> pointInfos)
    {
        for (int i = 0; i < pointInfos.Count; i++)
        {
            _PointsQueue.Enqueue(pointInfos[i]);
        }
    }

    private void OnRecvCachePoints(List<PointInfo> pointInfos)
    {
        // Cached points skip tiles that already have a building. Server points are queued without
        // this check, so they can update existing buildings.
        for (int i = 0; i < pointInfos.Count; i++)
        {
            var tileid = this.TiledMap.FetchTileId(pointInfos[i].x, pointInfos[i].y);
            //如果已经存在, 则不需要再创建
            if (this.BuildingDict.ContainsKey(tileid))
            {
                continue;
            }
            _PointsQueue.Enqueue(pointInfos[i]);
        }
    }
    void TouchControllerOnClick(Vector3 clickposition, bool isdoubleclick, bool islongtap)
    {
        var mousePos = Input.mousePosition;
        // Taps that hit the UI are ignored, so the map does not react beneath a panel.
        var isClick = UICamera.Raycast(mousePos);

        if (isClick == true)
        {
            return;
        }
        isClicking = true;
        // Runs ResetClicking by name after 0.6 seconds, ending the click lockout.
        Invoke("ResetClicking", 0.6f);
        XY lastclickxy = this.TileCal.GetClickTileXY();
        PointInfo clickPoint;
        var xy = this.GetClickDataXY(lastclickxy, out clickPoint);
        PointInfo pointinfo = null;
        if (clickPoint != null)
        {
            pointinfo = clickPoint;
        }
        else
        {
            // An empty tile still opens the info panel, using a new point that holds only its
            // coordinates and gridType 1.
            pointinfo = new PointInfo() { x = xy.X, y = xy.Y, gridType = 1};
        }
        CPointInfo.OpenPointInfo(pointinfo);

        // Wonder points pass 2 as the second argument to OnTileClicked, and every other point uses
        // its default.
        if (pointinfo.pointType == (int)WorldPointType.FREEDOM_WONDER
            || pointinfo.pointType == (int)WorldPointType.OCCUPY_WONDER)
        {
            TiledMapInstance.OnTileClicked(xy, 2);
        }
        else
        {
            TiledMapInstance.OnTileClicked(xy);
        }       
    }


    /// <summary>
    /// Returns the clicked tile and its cached point when that point's type is not NONE. Otherwise
    /// it checks (x, y+2), (x-1, y+1) and (x+1, y+1) in order and returns the first neighbour
    /// holding a wonder, with that neighbour's coordinates. For example, a click on an empty
    /// (10,10) with a wonder cached at (9,11) returns (9,11) and the wonder's point.
    /// </summary>
    XY GetClickDataXY(XY xy, out PointInfo point)
    {
        var p0 = LoadBigMapInfo.CacheDataWorldPointType(xy.X, xy.Y);
        if (p0 != null && p0.pointType != (int)WorldPointType.NONE)
        {
            point = p0;
            return xy;
        }

        XY[] neibors = new XY[]
        {
            new XY(xy.X, xy.Y+2),
            new XY(xy.X-1, xy.Y+1),
            new XY(xy.X+1, xy.Y+1),
        };
        foreach (var item in neibors)
        {
            var p = LoadBigMapInfo.CacheDataWorldPointType(item.X, item.Y);
            if (p == null)
            {
                continue;
            }
            point = p;
            if (point.pointType == (int)WorldPointType.OCCUPY_WONDER
                || point.pointType == (int)WorldPointType.FREEDOM_WONDER)
            {
                return item;
            }
        }
        // A neighbour that holds something other than a wonder is discarded here. The click then
        // falls back to the original tile with no point.
        point = null;
        return xy;
    }

    void ResetClicking()
    {
        isClicking = false;
    }
    void TouchControllerOnOnDragStop(Vector3 dragStopPos, Vector3 dragFinalMomentum)
    {
        if (OnMapCenterChange != null)
        {
            // Update skips center reports while dragging, so the final center is reported here
            // once the drag ends.
            XY centerxy = TileCal45.GetCenterXY();
            OnMapCenterChange(centerxy);
        }
        this.TiledMapInstance.FadeInGrid(false);
    }
    void OnDisable()
    {
        // Clearing the flag makes refreshes wait for the next LoadSceneFinished event after the
        // object is enabled again.
        _sceneIsLoaded = false;
        isClicking = false;
        if (EventManager.instance != null)
        {
            EventManager.instance.Unsubscribe(EventManagerType.LoadSceneFinished, OnKindomLoaded);
        }
        TouchController.OnDragStop -= TouchControllerOnOnDragStop;
        TouchController.OnInputClick -= TouchControllerOnClick;
        LoadBigMapInfo.OnRecvPointsInfo -= OnRecvPointsInfo;
        TouchController.OnDragStart -= TouchControllerOnOnDragStart;
        TiledMap.OnLoadCachePointsInfo -= OnRecvCachePoints;
        LoadBigMapInfo.OnRecvRemovePointsInfo -= OnRecvRemovePointsInfo;
        LoadBigMapInfo.OnRecvCityPosPush -= OnRecvCityPosPush;
    }
    void OnKindomLoaded(object obj)
    {
        _sceneIsLoaded = true;
    }
    /// <summary>
    /// 移动地图
    /// </summary>
    /// <param name="pointX"></param>
    /// <param name="pointY"></param>
    public void MoveScreenToPointXY(int pointX, int pointY, bool select = false)
    {
        // Converts the tile to a camera position, optionally selects the tile, then moves the
        // camera there and keeps its current height.
        CPointInfo.Clear();
        XY lastxy = new XY { X = pointX, Y = pointY };
        Vector2 middlepos = TileCal45.GetCameraPos(lastxy);
        if (select)
        {
            this.TiledMap.OnTileClicked(lastxy);
        }
        this.MoveScreenToWorldXZWithoutOffset(middlepos.x, middlepos.y);
    }
    /// <summary>
    /// 在世界坐标中移动到某个位置
    /// </summary>
    /// <param name="x"></param>
    /// <param name="z"></param>
    private void MoveScreenToWorldXZWithoutOffset(float x, float z)
    {
        // The camera's height is kept, and the new center is also stored in m_middleInWorldPos for
        // other code to read.
        var originY = TouchCamera.transform.position.y;
        m_middleInWorldPos.x = x;
        m_middleInWorldPos.z = z;
        TouchCamera.transform.position = new Vector3(x, originY, z);
    }

    /// <summary>
    /// Counts the frames the center tile has stayed the same, capped at 100 so it cannot grow
    /// without bound.
    /// </summary>
    int _stayCenterFrame = 0;
    private void Update()
    {
        var newcenter = TileCal45.GetCenterXY();
        if (newcenter.Equals(_lastTileCenter))
        {
            _stayCenterFrame = Math.Min(_stayCenterFrame + 1, 100);
        }
        else
        {
            _lastTileCenter = newcenter;
            _stayCenterFrame = 0;
            if (!TouchCamera.IsDragging && OnMapCenterChange != null)
            {
                OnMapCenterChange(newcenter);
            }
        }

        var dis = Vector2.SqrMagnitude(newcenter.V2() - _lastSendCenter.V2());
        // The squared distance must exceed 10. A move of (3,2) gives 13 and triggers a refresh,
        // while (3,1) gives 10 and does not. The center must also stay still for more than 10
        // frames, the scene must be loaded, and the tile data must be ready.
        if (dis > 10 && _sceneIsLoaded && Singleton<TileData>.instance.IsReady && _stayCenterFrame > 10)
        {
            this.StartRefresh();
            // The center is read again rather than reusing newcenter, and the request below sends
            // this value.
            _lastSendCenter = TileCal45.GetCenterXY();
            this.SendCenterInfo();
        }

        this.CheckOnUpdate();
    }

    XY _lastTileCenter;

    /// <summary>
    /// The maximum number of buildings added or updated per LateUpdate.
    /// </summary>
    private int Number = 20;
    private void LateUpdate()
    {
        // Only added or updated buildings use up the budget. Skipped off-screen points and
        // removals do not, so a frame can dequeue more than 20 points.
        int count = Number;
        while (_PointsQueue.Count > 0 && count > 0)
        {
            var p = _PointsQueue.Dequeue();
            var tileid = this.TiledMap.FetchTileId(p.x, p.y);
            // Points for tiles that are not currently loaded are dropped, not re-queued.
            if (!this.TiledMap.CurrentTileIds.Contains(tileid))
            {
                continue;
            }
            if (p.pointType == (int)WorldPointType.NONE)
            {
                this.RemoveWorldBuilding(p.x, p.y);
                continue;
            }
            AddWorldBuilding(p);
            count--;
        }
    }

    /// <summary>
    /// 每帧都要检测的一些东东
    /// </summary>
    private void CheckOnUpdate()
    {
        // On press, the map controller is disabled if the press is over UI or the click lockout is
        // active. On release, it is re-enabled unless the lockout is still active.
        if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            var mousePos = Input.mousePosition;
            var isClick = UICamera.Raycast(mousePos);
            this.TouchController.enabled = !isClick && !isClicking;
        }
        if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
        {
            this.TouchController.enabled = !isClicking;
        }
    }

    /// <summary>
    /// 获取屏幕中间坐标
    /// </summary>
    private void SendCenterInfo()
    {
        LoadBigMapInfo.ReqCenterMapInfo(this._lastSendCenter.X, this._lastSendCenter.Y);
    }

    /// <summary>
    /// 开始刷新地图
    /// </summary>
    private void StartRefresh()
    {
        // The keys are copied because RemoveWorldBuilding removes entries from BuildingDict during
        // the loop.
        var tileids = new List<int>(this.BuildingDict.Keys);
        for (int i = 0; i < tileids.Count; i++)
        {
            var tileid = tileids[i];
            // With no loaded tile list, nothing is removed.
            if (TiledMap.CurrentTileIds == null)
            {
                continue;
            }
            if (this.TiledMap.CurrentTileIds.Contains(tileid))
            {
                continue;
            }

            var tilexy = this.TiledMap.FetchTileXY(tileid);
            this.RemoveWorldBuilding(tilexy.X, tilexy.Y);
        }
    }
    /// <summary>
    /// 结束刷新地图
    /// </summary>
    public void EndRefresh()
    { }


    /// <summary>
    /// Returns the building to the pool and forgets it. If the tile is still loaded, its surface is
    /// restored so the empty ground shows again. A tile with no building is left as it is.
    /// </summary>
    private void RemoveWorldBuilding(int x, int y)
    {
        var tileid = TiledMap.FetchTileId(x, y);
        if (this.BuildingDict.ContainsKey(tileid))
        {
            var build = this.BuildingDict[tileid];
            var mb = build.GetComponent<BuildUnit>();
            mb.Despawn();
            ObjPool.Despawn(build.transform);
            this.BuildingDict.Remove(tileid);

            if (this.TiledMap.CurrentTileIds.Contains(tileid))
            {
                this.TiledMap.SetSurface(tileid);
            }
        }
    }
    private void AddWorldBuilding(PointInfo pointsInfo)
    {
        if (pointsInfo.pointType == (int)WorldPointType.NONE)
        {
            return;
        }
        var tileid = this.TiledMap.FetchTileId(pointsInfo.x, pointsInfo.y);
        // An existing building keeps its object and has its data rewritten. No new prefab is
        // chosen here, even if the point type now maps to a different name.
        if (this.BuildingDict.ContainsKey(tileid))
        {
            var newbuild = this.BuildingDict[tileid];
            var builder = newbuild.GetComponent<BuildUnit>();
            builder.PointInfo = pointsInfo;
            builder.Refresh();

            newbuild.buildingType = (WorldPointType)pointsInfo.pointType;
            newbuild.subType = pointsInfo.itemId;
            newbuild.pointX = pointsInfo.x;
            newbuild.pointY = pointsInfo.y;
            Vector2 pos = TileCal45.GetTilePosition(pointsInfo.x, pointsInfo.y);
            newbuild.mapx = pos.x;
            newbuild.mapy = pos.y;
            newbuild.Refresh();
            
        }
        else
        {
            var objname = Logic.WorldMap.WorldMapObjs.GetWordObj(pointsInfo);
            Transform trans = ObjPool.Spawn(objname);
            // An unknown or empty prefab name spawns nothing. The name is logged, and the tile
            // surface is not cleared.
            if (trans == null)
            {
                Debug.Log(objname);
                return;
            }
            trans.gameObject.SetActive(true);
            var newbuild = trans.GetComponent<WorldBuildingType>();
            var builder = trans.GetComponent<BuildUnit>();

            Vector2 pos = TileCal45.GetTilePosition(pointsInfo.x, pointsInfo.y);
            newbuild.buildingType = (WorldPointType)pointsInfo.pointType;
            newbuild.subType = pointsInfo.itemId;
            newbuild.pointX = pointsInfo.x;
            newbuild.pointY = pointsInfo.y;
            newbuild.mapx = pos.x;
            newbuild.mapy = pos.y;
            newbuild.Refresh();

            builder.PointInfo = pointsInfo;
            builder.Refresh();
            // The building is recorded before Spawn, so the tile counts as occupied from this
            // point on.
            this.BuildingDict[tileid] = newbuild;
            builder.Spawn();
        }
        // Both paths clear the tile surface under the building.
        this.TiledMapInstance.ClearSurface(pointsInfo.x, pointsInfo.y);
    }
    void OnDestroy()
    {
        this.BuildingDict.Clear();
        BuildingHeadManage.Clear();
        if (WorldMap.Instance == this)
        {
            WorldMap.Instance = null;
        }
    }
}
