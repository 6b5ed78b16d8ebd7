using UnityEngine;

/// <summary>
/// The 3D view that shows a hero's model; UI shown over it is put under it.
/// </summary>
public class ViewShowHeroModel : MonoBehaviour
{
    public static ViewShowHeroModel Instance;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void AddUITo3DUI(Transform ui)
    {
        ui.SetParent(transform, false);
    }
}
