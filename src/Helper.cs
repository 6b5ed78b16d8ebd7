using UnityEngine;

public static class Helper
{
    /// <summary>
    /// A screen point as a share of the screen's width and height (0..1).
    /// </summary>
    public static Vector2 ScreenPointToPercentVector2(Vector3 point)
    {
        return new Vector2(point.x / Screen.width, point.y / Screen.height);
    }
}
