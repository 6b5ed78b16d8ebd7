using UnityEngine;

/// <summary>
/// A page of the hero details (skills, equipment, attributes): keeps the hero it shows.
/// </summary>
public class PageBaseRpgHero : MonoBehaviour
{
    /// <summary>
    /// The tab that shows this page.
    /// </summary>
    public EmTabType PageType;

    public RpgHeroData ClientData;
    public common.UserHero UserHeroData;

    public virtual void InitData(RpgHeroData client, common.UserHero hero)
    {
        ClientData = client;
        UserHeroData = hero;
        Refresh();
    }

    public virtual void Refresh()
    {
    }
}
