using UnityEngine;

/// <summary>
/// A tile of the world map's ground or scenery: shows the mesh of its tile image.
/// </summary>
public class Tile : MonoBehaviour
{
    public Mesh mesh;

    public void SetMesh(Mesh m)
    {
        mesh = m;
    }
}
