/*
 * Maps between screen positions, world positions on the ground plane and tile coordinates of a
 * 45-degree diamond grid, through one scene-wide instance reachable as Instance. Screen points are
 * given as viewport fractions and cast from Camera onto the y = 0 plane built in OnEnable.
 * GetXYInternal turns the hit's x and z into an XY, and GetTilePosition goes the other way. Tile
 * data lookups halve X and pass the result to TileData, whose loading OnEnable starts. Static
 * helpers return default values while no instance is alive, and the visible-tile queries refill
 * one shared list on every call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TileCal45 : MonoBehaviour
{
    private static float _yOffset = 0f;

    /// <summary>
    /// Width of a diamond tile across its horizontal diagonal, √2 for unit sides, so one step of XY
    /// moves half of it, about 0.7071 world units.
    /// </summary>
    private static readonly float _tileWidth = (float)(Math.Sqrt(2));

    /// <summary>
    /// Raised by GetClickTileXY with each resolved tile; the center queries go through GetOffsetXY
    /// directly and do not raise it.
    /// </summary>
    public static Action<XY> OnTileClicked;

    #region /***** 参数设置 *****/

    /// <summary>
    /// 视野范围的左边界：相较于屏幕左边的屏幕空间长度偏移（按比例计算）
    /// </summary>
    [SerializeField]
    protected float L;
    /// <summary>
    /// 视野范围的右边界：相较于屏幕右边的屏幕空间长度偏移（按比例计算）
    /// </summary>
    [SerializeField]
    protected float R;
    /// <summary>
    /// 视野范围的下边界：相较于屏幕下边的屏幕空间长度偏移（按比例计算）
    /// </summary>
    [SerializeField]
    protected float B;
    /// <summary>
    /// 视野范围的上边界：相较于屏幕上边的屏幕空间长度偏移（按比例计算）
    /// </summary>
    [SerializeField]
    protected float T;

    [SerializeField]
    protected Camera Camera;

    [SerializeField]
    protected TextAsset MapAssets;

    private Plane _mapplane;

    private Vector2 _centerVector2;

    private static TileCal45 _instance;

    /// <summary>
    /// Filled by InitPlaneCorners as bottom-left, bottom-right, top-right, top-left; each call
    /// replaces the array.
    /// </summary>
    private Vector3[] _interrectcorners = new Vector3[4];

    #endregion

    public static TileCal45 Instance
    {
        get { return _instance; }
    }

    public bool DataReady
    {
        get
        {
            return Singleton<TileData>.instance.IsReady;
        }
    }

    /// <summary>
    /// The static helpers below work only while this reference is set, and return defaults after
    /// OnDestroy clears it.
    /// </summary>
    private void Awake()
    {
        _instance = this;
    }

    private void OnDestroy()
    {
        _instance = null;
    }

    public void OnEnable()
    {

        // Both loads run asynchronously and TileData skips work already done, so re-enabling does
        // not reload finished data; DataReady turns true once both complete.
        Singleton<TileData>.instance.InitTmxSetting();
        Singleton<TileData>.instance.InitTmxData(this);

        // The plane is y = 0 through the origin; Plane.Raycast accepts hits from either side, so
        // the downward normal does not block rays from a camera above.
        Vector3 normal = new Vector3(0, -1, 0);
        _mapplane = new Plane(normal, Vector3.zero);
    }

    /// <summary>
    /// RayCast算法求出射线与Plane平面的交点坐标
    /// </summary>
    /// <param name="plane">参数平面</param>
    /// <param name="ray">射线</param>
    /// <param name="intersection">交点坐标</param>
    /// <returns></returns>
    public bool GetRayPlaneIntersection(ref Plane plane, Ray ray, out Vector3 intersection)
    {
        float rayLength;
        // Raycast fails for a ray parallel to the plane or one meeting it behind its origin; the
        // zero point reported then is what callers that ignore the return value end up using.
        if (!plane.Raycast(ray, out rayLength))
        {
            intersection = Vector3.zero;
            return false;
        }

        if (rayLength >= 0.0f)
        {
            intersection = ray.origin + rayLength * ray.direction.normalized;
            return true;
        }

        intersection = Vector3.zero;
        return false;
    }

    private void InitPlaneCorners(ref Plane plane, Camera cameraParam, out Vector3[] corners)
    {

        // Viewport values outside 0..1 push the corners past the screen edges by the fractions L,
        // R, B and T; for example L = 0.1 starts the left edge a tenth of the screen width further
        // left.
        var r1 = cameraParam.ViewportPointToRay(new Vector3(-L, -B, 1.0F));
        var r2 = cameraParam.ViewportPointToRay(new Vector3(1 + R, -B, 1.0F));
        var r3 = cameraParam.ViewportPointToRay(new Vector3(-L, 1 + T, 1.0F));
        var r4 = cameraParam.ViewportPointToRay(new Vector3(1 + R, 1 + T, 1.0F));

        corners = new Vector3[4];
        // r4 is stored before r3 so the corners run around the rectangle; GetBorder and
        // FuncGetvisableTileDict read the first three by index, and a missed ray leaves its corner
        // at zero.
        GetRayPlaneIntersection(ref plane, r1, out corners[0]);
        GetRayPlaneIntersection(ref plane, r2, out corners[1]);
        GetRayPlaneIntersection(ref plane, r4, out corners[2]);
        GetRayPlaneIntersection(ref plane, r3, out corners[3]);


    }

    public XY GetCenterTileXY()
    {
        return GetOffsetXY(new Vector2(0.5f, 0.5f));
    }

    public static XY GetCenterXY()
    {
        if (_instance != null)
        {
            return _instance.GetCenterTileXY();
        }
        return new XY();
    }

    /// <summary>
    /// Ground point under the screen centre as (x, z); the reused field is returned by value, so
    /// callers get a copy.
    /// </summary>
    public Vector2 GetCenterV2()
    {
        var middleRay = Camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 1f));
        Vector3 interp;
        GetRayPlaneIntersection(ref _mapplane, middleRay, out interp);
        _centerVector2.x = interp.x;
        _centerVector2.y = interp.z;
        return _centerVector2;
    }

    /// <summary>
    /// Camera x and z that would put tile xy at the screen centre: the current camera-to-centre
    /// offset is added to the tile's world position, keeping the view angle; the Vector3 converts
    /// to Vector2 as (x, z).
    /// </summary>
    public static Vector2 GetCameraPos(XY xy)
    {
        if (_instance != null)
        {
            var offError = _instance.GetCameraOffset();
            var offset = GetTilePosition(xy);
            var center = new Vector3(offError.x + offset.x, offError.z + offset.z);
            return center;
        }

        return new Vector2();
    }

    public static Vector2 GetCameraPos(Vector2 pos)
    {
        if (_instance != null)
        {
            var offError = _instance.GetCameraOffset();
            var center = new Vector3(offError.x + pos.x, offError.z + pos.y);
            return center;
        }

        return new Vector2();
    }

    public XY GetClickTileXY(Vector2 clickPosition)
    {
        XY tileXY = GetOffsetXY(clickPosition);

        if (OnTileClicked != null)
        {
            OnTileClicked(tileXY);
        }

        return tileXY;
    }

    /// <summary>
    /// The mouse position goes through Helper.ScreenPointToPercentVector2 first, then is resolved
    /// and announced like a given click position.
    /// </summary>
    public XY GetClickTileXY()
    {
        var curClickPos = Helper.ScreenPointToPercentVector2(Input.mousePosition);
        return GetClickTileXY(curClickPos);
    }

    private XY GetOffsetXY(Vector2 offset)
    {
        Vector2 pos = GetClickTileV2(offset);
        return GetXYInternal(pos);
    }

    public static XY GetXY(Vector2 worldPosition)
    {
        if (_instance != null)
        {
            return _instance.GetXYInternal(worldPosition);
        }
        return new XY();
    }

    /// <summary>
    /// Splits the ground into square cells half a tile wide, each holding two diamond halves split
    /// by one diagonal. Truncation toward zero makes row the cell's left edge and, for z ≤ 0 where
    /// the map lies, col its top edge, so the cell spans down to col - 1.
    /// </summary>
    private XY GetXYInternal(Vector2 worldPosition)
    {
        Vector2 pos = worldPosition;
        float a = TileWidth / 2;
        int row = (int)(pos.x / a);
        float tileX = pos.x - (row * a);
        int col = (int)(pos.y / a);
        float tileZ = Math.Abs(pos.y - (col * a));

        XY xy = new XY();
        // Tile centres sit where X and Y share parity. With row and col of differing parity the
        // centres are the top-right and bottom-left corners, split by tileX = tileZ; e.g. (1.0,
        // -0.2) gives row 1, col 0, tileX ≈ 0.293 > tileZ 0.2, so XY (2, 0).
        if (((row % 2 != 0) && (col % 2) == 0) || (((row % 2) == 0) && (col % 2) != 0))
        {
            if (tileX > tileZ)
            {
                xy.X = row + 1;
                xy.Y = -col;
            }
            else
            {
                xy.X = row;
                xy.Y = -(col - 1);
            }
        }
        else
        {
            // Same parity: centres at top-left and bottom-right, split by tileX + tileZ = a; e.g.
            // (0.3, -0.2) gives row 0, col 0, 0.5 < 0.7071, so XY (0, 0).
            if (tileX + tileZ < a)
            {
                xy.X = row;
                xy.Y = -col;
            }
            else
            {
                xy.X = row + 1;
                xy.Y = -(col - 1);
            }
        }

        return xy;
    }

    /// <summary>
    /// A ray that misses the plane yields (0, 0).
    /// </summary>
    public Vector2 GetClickTileV2(Vector2 clickPosition)
    {

        var midRay = Camera.ViewportPointToRay(new Vector3(clickPosition.x, clickPosition.y, 1f));
        Vector3 clickInterp;

        GetRayPlaneIntersection(ref _mapplane, midRay, out clickInterp);
        return new Vector2(clickInterp.x, clickInterp.z);

    }

    /// <summary>
    /// 获取某个屏幕空间百分比坐标的地表映射点
    /// </summary>
    /// <param name="percentPosition">屏幕空间坐标百分比[0,1]*[0,1]</param>
    /// <returns>世界坐标系可见地表上的某个点</returns>
    public Vector3 PointMapPosition(Vector2 percentPosition)
    {
        var midRay = Camera.ViewportPointToRay(new Vector3(percentPosition.x, percentPosition.y, 1f));
        Vector3 clickInterp;

        GetRayPlaneIntersection(ref _mapplane, midRay, out clickInterp);
        return clickInterp;

    }

    /// <summary>
    /// 瓦片格子的大小
    /// </summary>
    public float TileWidth
    {
        get
        {
            return _tileWidth;
        }
    }

    public int MapW
    {
        get
        {
            return 512;
        }
    }

    public int MapH
    {
        get
        {
            return 1024;
        }
    }
    
    /// <summary>
    /// 获得某个地图单元空间坐标坐标
    /// </summary>
    /// <param name="xy">唯一标识</param>
    /// <returns></returns>
    public static Vector3 GetTilePosition(XY xy)
    {
        // Inverse of GetXYInternal: X scales to world x by half a tile width and Y maps to
        // negative z, so rows with positive Y lie at z < 0.
        var result = new Vector3(xy.X * _tileWidth / 2, _yOffset, -xy.Y * _tileWidth / 2);
        return result;
    }

    /// <summary>
    /// 获得某个地图单元空间坐标坐标
    /// </summary>
    /// <param name="x">列号</param>
    /// <param name="y">行号</param>
    /// <returns></returns>
    public static Vector2 GetTilePosition(int x, int y)
    {
        var result = new Vector3(x * _tileWidth / 2, -y * _tileWidth / 2);
        return result;
    }

    /// <summary>
    /// 获得某个地图单元的tileSetId
    /// </summary>
    /// <param name="xy">唯一标识</param>
    /// <returns></returns>
    public TileParams GetSource(XY xy)
    {
        // Grid X counts half-tile steps, so it is halved to the texture column; X 6 and 7 both
        // read column 3.
        XY newXy = new XY()
        {
            Y = xy.Y,
            X = xy.X / 2,
        };
        return Singleton<TileData>.instance.GetSource(newXy, TileData.ELayer.Tile);
    }

    public TileParams GetSurSource(XY xy)
    {
        XY newXy = new XY()
        {
            Y = xy.Y,
            X = xy.X / 2,
        };
        return Singleton<TileData>.instance.GetSource(newXy, TileData.ELayer.Sur);
    }

    public TileParams GetAreaSurSource(XY xy)
    {
        // Tries the cell itself first, accepting any surface entry with an image; otherwise checks
        // the cells up-left, up-right and two rows up, in that order, returning the first whose
        // Type is Sur4, or an empty TileParams if none is.
        XY[] xys = new XY[]
        {
            xy,
            new XY(xy.X-1,xy.Y-1),
            new XY(xy.X+1,xy.Y-1),
            new XY(xy.X,xy.Y-2),
        };

        TileParams valueType = GetSurSource(xy);
        if (!string.IsNullOrEmpty(valueType.Image))
        {
            return valueType;
        }

        for (int i = 1; i < xys.Length; i++)
        {
            valueType = GetSurSource(xys[i]);
            if (valueType.Type == ETileType.Sur4.ToString())
            {
                return valueType;
            }
        }
        return new TileParams();
    }

    public Vector4 GetBorder()
    {
        InitPlaneCorners(ref _mapplane, Camera, out _interrectcorners);
        Vector3 l = _interrectcorners[0];
        Vector3 r = _interrectcorners[1];
        Vector3 u = _interrectcorners[2];
        Vector3 d = _interrectcorners[3];

        // Edges in tile units truncated toward zero: i and k are left and right x in full tile
        // widths, j and m the top and bottom z in half widths, returned as (i, k, j, m); the
        // fourth corner is not read.
        int i = (int)(l.x / _tileWidth);
        int k = (int)(r.x / _tileWidth);
        int j = (int)(u.z / (_tileWidth / 2));
        int m = (int)(l.z / (_tileWidth / 2));
        return new Vector4(i, k, j, m);
    }

    /// <summary>
    /// 获取可视范围内的tile集合(非安全区域)
    /// </summary>
    /// <returns></returns>
    public List<XY> FuncGetvisableTileDictOuter()
    {
        return FuncGetvisableTileDict(true);
    }

    /// <summary>
    /// Shared result buffer: each call clears it, so a list returned earlier changes on the next
    /// visible-tile query.
    /// </summary>
    protected readonly List<XY> _list = new List<XY>();
    /// <summary>
    /// 获取可视范围内的tile集合(安全区域)
    /// </summary>
    /// <returns></returns>
    public List<XY> FuncGetvisableTileDict(bool outer=false)
    {
        InitPlaneCorners(ref _mapplane, Camera, out _interrectcorners);
        Vector3 l = _interrectcorners[0];
        Vector3 r = _interrectcorners[1];
        Vector3 u = _interrectcorners[2];
        Vector3 d = _interrectcorners[3];

        int i = (int)(l.x / _tileWidth);
        int k = (int)(r.x / _tileWidth);
        int j = (int)(u.z / (_tileWidth / 2));
        int m = (int)(l.z / (_tileWidth / 2));
        _list.Clear();
        // Each (x, y) pair covers one tile: x counts full tile widths and y half-width rows, with
        // k and j exclusive.
        for (int x = i; x < k; x++)
        {
            for (int y = m; y < j; y++)
            {
                // Odd rows shift X by one so X keeps Y's parity; y % 2 is -1 for negative odd y,
                // which still takes the odd branch, e.g. x 3, y -5 gives X 7, Y 5.
                int offset = y % 2 == 0 ? 0 : 1;

                int tileCellx = x * 2 + offset;
                int tileCellY = -y;
                // Without outer only cells inside 0 ≤ X < MapW and 0 ≤ Y < MapH are kept; with
                // outer only those outside.
                if (!outer)
                {
                    //不能超出允许范围
                    if (tileCellx >= MapW || tileCellY >= MapH || tileCellx < 0 || tileCellY < 0)
                    {
                        continue;
                    }
                    var point = new XY()
                    {
                        X = tileCellx,
                        Y = tileCellY
                    };
                    _list.Add(point);
                }
                else
                {
                    if (tileCellx >= MapW || tileCellY >= MapH || tileCellx < 0 || tileCellY < 0)
                    {
                        var point = new XY()
                        {
                            X = tileCellx,
                            Y = tileCellY
                        };
                        _list.Add(point);
                    }
                }
            }
        }

        return _list;
    }

    /// <summary>
    /// Vector from the ground point under the screen centre to the camera, with the ground point
    /// taken at height zero.
    /// </summary>
    public Vector3 GetCameraOffset()
    {
        var v2 = GetCenterV2();
        return Camera.transform.position - new Vector3(v2.x, 0, v2.y);
    }
}
