using UnityEngine;

/// <summary>
/// The 3D view that shows a hero's model; UI shown over it is put under it.
/// </summary>
public class ViewShowHeroModel : PopupPanel
{
    /// <summary>
    /// The view while it is shown; UI shown meanwhile goes over the model.
    /// </summary>
    public static ViewShowHeroModel Instance;

    /// <summary>
    /// The holder of the model shown.
    /// </summary>
    public Transform TsShowHero;

    private GameObject m_model;

    void OnEnable()
    {
        Instance = this;
    }

    void OnDisable()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void AddUITo3DUI(Transform ui)
    {
        ui.SetParent(transform, false);
    }

    /// <summary>
    /// Shows the hero model of that name at pos in TsShowHero, in place of the one shown before.
    /// </summary>
    public void ShowHeroLeftMiddle(string model, Vector3 pos)
    {
        AssetPool.Instance.Hero.LoadAsset<GameObject>(model, param =>
        {
            if (m_model != null)
            {
                Destroy(m_model);
            }
            m_model = (GameObject)Instantiate(param.assetObj, TsShowHero);
            m_model.transform.localPosition = pos;
        }, model);
    }

    public void ShowHeroModel(bool show)
    {
        TsShowHero.gameObject.SetActive(show);
    }
}
