using UnityEngine;

/// <summary>
/// The loading background shown while the start checks the version and loads.
/// </summary>
public class ViewLoadingMap : MonoBehaviour
{
    public static ViewLoadingMap Instance;

    public UISprite m_background;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// Shows or hides the background; index picks the picture (Loading_1, Loading_2...).
    /// </summary>
    public void showBackGround(bool show, int index)
    {
        m_background.gameObject.SetActive(show);
        m_background.spriteName = "Loading_" + index;
    }
}
