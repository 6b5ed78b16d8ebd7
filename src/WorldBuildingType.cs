/*
 * Holds a placed building's point type, item id, tile coordinates and map position. Refresh moves
 * the object to (mapx, 0, mapy) and activates it if it is inactive.
 */
using UnityEngine;

public class WorldBuildingType: MonoBehaviour
{
    public WorldPointType buildingType;
    /// <summary>
    /// 建筑子类: 对象结构表id, 线上itemId
    /// </summary>
    public int subType;
    public int pointX;
    public int pointY;

    public float mapx = 0;
    public float mapy = 0;
    public int count;

    /// <summary>
    /// A static scratch vector shared by all instances. Refresh rewrites all three parts before
    /// each use.
    /// </summary>
    public static Vector3 worldPosition = Vector3.zero;

    public CommonNode<GameObject> worldBuilding;   

    /// <summary>
    /// 刷新显示
    /// </summary>
    public void Refresh()
    {
        worldPosition.x = mapx;
        worldPosition.y = 0;
        worldPosition.z = mapy;

        transform.position = worldPosition;

        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
        }
    }
}
