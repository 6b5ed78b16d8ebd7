/*
 * Shows the part of a tiled world map around the camera center by spawning pooled ground tiles,
 * surface objects and border pieces. Update reads the center from the TileCal45 component and acts
 * once the squared distance from the last center passes 10 and its data is ready. It then moves
 * the grid and rebuilds the ground, surface and border dictionaries. Each rebuild first returns
 * every spawned transform to the shared pool, so the dictionaries hold only what is in view.
 * Meshes are looked up by image name in a cache that Awake fills and Resources loads add to.
 */
using UnityEngine;
using world;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

public class TiledMap : MonoBehaviour
{
	[SerializeField]
	protected Pool TilePool;	//如果用Transform的话， 运行时拿不到预制体！！               

	[SerializeField]
	protected Transform Desert; // 沙漠
	[SerializeField]
	protected Transform Grass;  // 草地
	[SerializeField]
	protected Transform Lake;   // 恶魂森林
    [SerializeField]
    protected Transform Snow; // 冻土
	[SerializeField]
    protected Transform Sur;    // 沙漠上的树
	[SerializeField]
	protected Transform Sur4;   // 4格物件

	[SerializeField]
	protected Transform Border;

	[SerializeField]
	protected Transform Root;

	[SerializeField]
	protected UICamera UICamera;

	/// <summary>
	/// 切片组件
	/// </summary>
	[SerializeField]
	protected TileCal45 TileCalComponent;

	/// <summary>
	/// 相机
	/// </summary>
	[SerializeField]
	protected Camera MapCamera;

	// 每一帧内刷新的数量
	[SerializeField]
	protected int RefreshTilesPerFrame;

	/// <summary>
	/// 被选中地块
	/// </summary>
	[SerializeField]
    protected Transform SelectTilePos;

	[SerializeField]
	protected Transform SelectTilePos4;								

    // 瓦片材质
	[SerializeField]
	protected Material DesertMat;   // 沙漠        与岩石 共用
    [SerializeField]
    protected Material SnowMat;     // 雪地(冻土)   与湖泊 共用
    [SerializeField]
	protected Material SurMat;      // 沙漠中的树
	[SerializeField]
	protected Material Sur4Mat;     // 4格物件
	[SerializeField]
	protected Material MapMat;      // 地图背景

	/// <summary>
	/// 网格所有切片mesh
	/// </summary>
	[SerializeField]
	protected Mesh[] Meshes;

	[SerializeField]
	protected Transform Grid;

	protected int RefreshCountPerFrame = 60;

	/// <summary>
	/// Ground tiles in view, keyed by tile id (Y * MapW + X) and holding the Tile component of the
	/// pooled instance.
	/// </summary>
	protected readonly Dictionary<int, Tile> _MapTrans = new Dictionary<int, Tile>();

	// 小物件地图
	protected readonly Dictionary<int, Tile> _MapSurs = new Dictionary<int, Tile>();

	/// <summary>
	/// Border pieces keyed by an interned "x,y" string, not by tile id.
	/// </summary>
	protected readonly Dictionary<string, Transform> _MapBorders = new Dictionary<string, Transform>();

	// 当前地图中心点， 根据这个点来决定刷新页面
	protected XY _LastCenter;

    /// <summary>
    /// Replaced on every tile refresh, and SetSurface uses it to reject ids outside the current
    /// view.
    /// </summary>
    public List<int> CurrentTileIds;

	// 用于减少切片资源的加载
	private Dictionary<string, Mesh> _meshDict = new Dictionary<string, Mesh>();

	private readonly List<PointInfo> _PointDatas = new List<PointInfo>();

	/// <summary>
	/// Only x and z are ever written, so the grid stays at height zero.
	/// </summary>
	private Vector3 _gridPosition = Vector3.zero;

	public static Action<List<PointInfo>> OnLoadCachePointsInfo;

	#region 瓦片材质(沙漠 雪地和树)

	public Material DesertAndGrassMaterial 
	{
		get{ return DesertMat; }
	}

	public Material SnowAndLakeMaterial 
	{
		get{ return SnowMat; }
	}

	public Material SurMaterial
	{
		get{ return this.SurMat; }
	}

	public Material Sur4Material
	{
		get{ return this.Sur4Mat; }
	}

	public Material MapBackgroundMaterial
	{
		get{ return this.MapMat; }
	}

	#endregion

	#region 生命周期

	// Use this for initialization
	void Awake()
	{
		// Starting at int.MaxValue makes the first distance check in Update pass, so the first
		// frame with ready data triggers a full refresh.
		_LastCenter = new XY { X = int.MaxValue, Y = int.MaxValue };

		// 预先缓存一份mesh引用，减少内存消耗及CPU耗时
		for (int i = 0; i < Meshes.Length; ++i) 
		{
			// Keyed by asset name, the same key LoadTiledMesh uses, so these meshes are never
			// loaded from Resources; a repeated name keeps the last mesh.
			_meshDict[Meshes[i].name] = Meshes[i];
		}
	}

	public int FetchTileId(int x, int y)
	{
		XY _xy = new XY(x, y);
		return FetchTileId(_xy);
	}

	int FetchTileId(XY xy)
	{
		// Row-major id, e.g. with MapW 100 the cell (3,2) gives 2*100+3 = 203, and FetchTileXY
		// turns 203 back into (3,2); the round trip holds only for 0 <= X < MapW.
		return xy.Y * TileCal45.Instance.MapW + xy.X;
	}

	public XY FetchTileXY(int gId)
	{
		int _y = gId / TileCal45.Instance.MapW;
		int _x = gId % TileCal45.Instance.MapW;
		return new XY(_x, _y);
	}

	void OnEnable()
	{
		SelectTilePos.gameObject.SetActive(false);
		SelectTilePos4.gameObject.SetActive(false);


		// Draw order within the shared materials: background 2900 under ground 2901, then single
		// objects 2902 and four-cell objects 2903.
		DesertMat.renderQueue = 2901;
		SnowMat.renderQueue = 2901;
		SurMat.renderQueue = 2902;
		Sur4Mat.renderQueue = 2903;

		MapMat.renderQueue = 2900;

		FadeInGrid (false);
	}

	#endregion

	#region  公共方法

	public void OnTileClicked(XY xy,int size = 1)
	{
		// Lifts the marker slightly above the ground tiles.
		float y = 0.02f;

		SelectTilePos.gameObject.SetActive(false);
		SelectTilePos4.gameObject.SetActive(false);

		if (size == 1) 
			SelectTilePos.gameObject.SetActive(true);
		else
			SelectTilePos4.gameObject.SetActive(true);

		// Both markers are moved to the tile even though only the one matching size is shown.
		Vector3 tilePos = TileCal45.GetTilePosition(xy);
		SelectTilePos.position = new Vector3(tilePos.x,y, tilePos.z);

		SelectTilePos4.position = new Vector3(tilePos.x, y, tilePos.z); 
	}

	public void FadeInGrid (bool visible)
	{
		// Fades in quickly (0.1s) and out slowly (0.5s); OnEnable fades the grid out.
		float duration = visible ? 0.1f : 0.5f;
		TweenAlpha.Begin(Grid.gameObject, duration, visible ? 1 : 0, 0);
	}

	#endregion

	#region 

	// Update is called once per frame
	void Update()
	{
        Vector2 centerV2 = TileCalComponent.GetCenterV2();
        // A squared distance of 10 means the center must move about 3.16 units; the stored center
        // is truncated to ints, so the check is made against whole coordinates.
        if (Vector2.SqrMagnitude(centerV2 - _LastCenter.V2()) > 10.0f && TileCalComponent.DataReady)
		{	
			_LastCenter.X = (int)centerV2.x;
            _LastCenter.Y = (int)centerV2.y;

			// 移动网格
			XY _center = TileCalComponent.GetCenterTileXY();
			Vector3 _pos = TileCal45.GetTilePosition(_center);
			_gridPosition.x = _pos.x;
			_gridPosition.z = _pos.z;
			Grid.position = _gridPosition;

			// 开启刷新
			RefreshTilesEnumerator();
			RefreshBordersEnumerator();

            
		}
	}

	private List<int> XyIds(List<XY> xys)
    {
        List<int> xyIds = new List<int>();
        for (int i = 0, len = xys.Count; i < len; i++)
        {
            var xyId = FetchTileId(xys[i]);
            xyIds.Add(xyId);
        }
        return xyIds;
    }

	/// <summary>
    /// 刷新 TileId序列 指派id地块网格
	/// </summary>
	void RefreshTilesEnumerator()
	{
        _PointDatas.Clear();

        List<XY> _XYs = TileCalComponent.FuncGetvisableTileDict(false);
        List<int> _Tileids = XyIds(_XYs);

        // Has to be set before the SetSurface loop below, which checks membership in this list.
        CurrentTileIds = _Tileids;

		// 地表图无需清除，因为切片会一直用到
		// 这里清除掉视野范围外的所有切片
		List<int> _keys = _MapTrans.Keys.ToList();
		for (int i = 0; i < _keys.Count; ++i)
		{
			int _id = _keys[i];
			TilePool.Despawn(_MapTrans[_id].transform);
		}
		_MapTrans.Clear();

        for (int i = 0; i < _Tileids.Count; i++)
        {
			int _gid = _Tileids[i];
            XY _xy = FetchTileXY(_gid);

            // Point data is gathered for every visible tile, including those that get no ground
            // mesh.
            PointInfo p = LoadBigMapInfo.CacheDataWorldPointType(_xy.X, _xy.Y);
            if (p != null)
                _PointDatas.Add(p);

            // Skips an id that appears twice in the visible list.
            if (_MapTrans.ContainsKey(_gid))
                continue;
            Vector3 _tilePos = TileCal45.GetTilePosition(_xy);

            TileParams _source = TileCalComponent.GetSource(_xy);
            // A tile whose image is empty gets no ground object.
            if (!string.IsNullOrEmpty(_source.Image))
            {

                Transform _item = FetchPrefab(_source.Type);

                if (_item != null)
                {
                    Transform _trans = TilePool.Spawn(_item) as Transform;

                    _trans.position = _tilePos;
                    Tile _tile = _trans.GetComponent<Tile>();
                    if (_tile != null)
                    {
                        Mesh _mesh = LoadTiledMesh(_source.Image);
                        _tile.SetMesh(_mesh);
                    }

                    _MapTrans[_gid] = _tile;
                }
            }
        }

		// 关于工笔，采用同样的逻辑
		_keys = _MapSurs.Keys.ToList();
		for (int i = 0; i < _keys.Count; ++i)
		{
			int _id = _keys[i];
			TilePool.Despawn(_MapSurs[_id].transform);
		}

		_MapSurs.Clear();

        for (int i = 0; i < _Tileids.Count; i++)
        {
			int _gid = _Tileids[i];
            // 加载地图小物件
            SetSurface(_gid);
        }

        // Passes the reused list, which is cleared at the start of the next refresh.
        if (OnLoadCachePointsInfo != null && _PointDatas.Count > 0)
            OnLoadCachePointsInfo(_PointDatas);
	}

	/// <summary>
    /// 设置物件
    /// </summary>
	public void SetSurface(int gId)
	{
		// 当在视野范围内时才显示 否则不显示
        if (!CurrentTileIds.Contains(gId))
			return;

		XY _xy = FetchTileXY(gId);

		// A surface is skipped if one already exists for this id or if the cell itself has cached
		// point data.
		if (_MapSurs.ContainsKey(gId))
			return;

        if (LoadBigMapInfo.HasCacheData(_xy.X, _xy.Y))
			return;

		Vector3 _tilePos = TileCal45.GetTilePosition(_xy);

		// 不需要看是否有邻居的40信息， 将Lake也当作Snow来处理即可
		TileParams _source = TileCalComponent.GetSurSource(_xy);        

		// SnowMat材质里面也包含了 Snow与Lake转换后的状态， 因为都是共用Mesh, 要区分显示物件，所以增加Sur4Type类型
		if(_source.Type == ETileType.Sur4.ToString())
		{
			// A four-cell object at (5,5) also needs (4,6), (6,6) and (5,7); if any of them has
			// cached data, nothing is placed.
			XY[] _nexts = GetSurNearXys(_xy.X, _xy.Y);
			// 如果周围已被40占用，则需返回
			bool occupied = false;
			for(int i = 0; i < _nexts.Length; i++)
			{
				occupied = LoadBigMapInfo.HasCacheData(_nexts[i].X, _nexts[i].Y);
				if (occupied)
					break;
			}
			if (occupied)
            {
				return;
            }
		}

		if (!string.IsNullOrEmpty(_source.Image))
		{
			Transform _item = FetchPrefab(_source.Type);

			if(_item == null)
				return;			

			Transform _trans = TilePool.Spawn(_item) as Transform;

			_trans.position = _tilePos;
			Tile _tile = _trans.GetComponent<Tile>();
			if (_tile != null)
			{
				Mesh _mesh = LoadTiledMesh(_source.Image);
				_tile.SetMesh(_mesh);
			}

			_MapSurs[gId] = _tile;

		}
	}

	void RefreshBordersEnumerator()
	{
		string _key = string.Empty;

		// Every border is despawned before the new set is built, as with tiles and surfaces.
		var _keys = _MapBorders.Keys.ToList();
		for (int i = 0; i < _keys.Count; ++i)
		{
			_key = _keys[i];
			TilePool.Despawn(_MapBorders[_key]);
		}
		_MapBorders.Clear();

        List<XY> _XYs = TileCalComponent.FuncGetvisableTileDictOuter();

		for(int i = 0; i < _XYs.Count; ++i)
		{
			XY _xy = _XYs [i];
			// The key only indexes _MapBorders for despawning on the next refresh.
			_key = string.Intern(string.Format("{0},{1}", _xy.X, _xy.Y));

			Vector3 _tilePos = TileCal45.GetTilePosition(_xy);

			Transform _item = FetchPrefab("Border");
			if(_item == null)
				continue;			

			Transform _trans = TilePool.Spawn(_item) as Transform;

			_trans.position = _tilePos;

			_MapBorders[_key] = _trans;

		}
	}

	/// <summary>
	/// 缓存mesh以优化CPU耗时
	/// </summary>
	/// <returns>The tiled mesh.</returns>
	/// <param name="sourceImg">Source image.</param>
	public Mesh LoadTiledMesh(string sourceImg)

	{
		Mesh _mesh = null;
		// A missing entry and a stored null both lead to a Resources load, so a failed load is
		// tried again on each call.
		_meshDict.TryGetValue(sourceImg,out _mesh);
		if (_mesh == null)
		{
			// Path relative to a Resources folder, named by the tile's image.
			string _meshPath = string.Format("TiledMap/Bakerd/Meshes/{0}", sourceImg);
			_mesh = Resources.Load<Mesh>(_meshPath);
			_meshDict[sourceImg] = _mesh;
		}
		return _mesh;
	}

	/// <summary>
    /// 该接口由 联盟建筑四连 调用 重刷的过程中调用
	/// </summary>
	public void ClearSurface(int x, int y)
	{
		// These are the cells whose four-cell footprint (see GetSurNearXys) covers (x,y); for
		// (5,5), the cell (4,4) needs (3,5), (5,5) and (4,6).
		XY[] _xys = new XY[4];

		_xys[0] = new XY { X = x, Y = y };
		_xys[1] = new XY { X = x - 1, Y = y - 1 };
		_xys[2] = new XY { X = x + 1, Y = y - 1 };
		_xys[3] = new XY { X = x, Y = y - 2 };        // 长五格的PlayerTown也要删除原有的树   一定要注意 gid 是 左上角位置的 xy

		for (int i = 0; i < _xys.Length; i++)
		{
			XY _xy = _xys[i];
			int _gid = FetchTileId(_xy);

			if (_MapSurs.ContainsKey(_gid))
			{
				TileParams _Source = TileCalComponent.GetSurSource(_xy);
				// The first entry is removed whatever its type; the three others only when they
				// hold a four-cell object.
				if (!_xy.Equals(_xys[0]))
				{
					// 中心那一格有必要检查下Source是不是大型物件(前提数据正确)
					if (_Source.Type != ETileType.Sur4.ToString())
						continue;
				}

				Tile _item = _MapSurs[_gid] as Tile;

				TilePool.Despawn(_item.transform);
				_MapSurs.Remove(_gid);
			}
		}
	}

	XY[] GetSurNearXys(int x, int y)
	{
		XY[] _xys = new XY[3];
		_xys[0] = new XY { X = x - 1, Y = y + 1 };
		_xys[1] = new XY { X = x + 1, Y = y + 1 };
		_xys[2] = new XY { X = x, Y = y + 2 };

		return _xys;
	}

	#endregion

	#region 逻辑相关

	Transform FetchPrefab(string type)
	{
		// The parse is case-sensitive and throws on a name not in ETileType; Desert/Grass,
		// Snow/Lake and Sur/Rock share prefabs, and other types give null.
		switch((ETileType)Enum.Parse(typeof(ETileType), type, false))
		{
		case ETileType.Desert:
		case ETileType.Grass:
			return Desert;
		case ETileType.Snow:
		case ETileType.Lake:
			return Snow;
		case ETileType.Sur:
			return Sur;
		case ETileType.Sur4:
			return Sur4;
		case ETileType.Rock:
			return Sur;
		case ETileType.Border:
			return Border;				

		default:
			break;
		}
		return null;
	}

	/// <summary>
	/// 主城模式下TiledMap不应有任何操作
	/// </summary>
	public void OnMouseClick()
	{
	}

	#endregion
}
