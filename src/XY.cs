using UnityEngine;

/// <summary>
/// A tile of the world map by its column X and row Y.
/// </summary>
public struct XY
{
    public int X;
    public int Y;

    public XY(int x, int y)
    {
        X = x;
        Y = y;
    }

    public Vector2 V2()
    {
        return new Vector2(X, Y);
    }
}
