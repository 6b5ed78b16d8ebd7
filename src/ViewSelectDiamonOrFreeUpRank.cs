using System;

/// <summary>
/// The choice of how to rank a hero up: with diamonds or for free.
/// </summary>
public class ViewSelectDiamonOrFreeUpRank : PopupPanel
{
    public common.UserHero UserHeroData;
    private Action m_onDiamond;
    private Action m_onFree;

    public static void ShowUpRank(common.UserHero hero, Action onDiamond, Action onFree)
    {
        ViewSelectDiamonOrFreeUpRank view = UINodeManager.Instance.ShowUINodes<ViewSelectDiamonOrFreeUpRank>(UIMANAGE_MUTEX.UIMANAGE_ViewSelectDiamonOrFree_UpRank, UIManager.Instance.m_anchorCenter.transform);
        view.UserHeroData = hero;
        view.m_onDiamond = onDiamond;
        view.m_onFree = onFree;
    }
}
