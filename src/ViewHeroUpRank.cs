/// <summary>
/// The preview of a hero's next military rank.
/// </summary>
public class ViewHeroUpRank : PopupPanel
{
    public common.UserHero UserHeroData;

    public static void ShowHeroUpRank(common.UserHero hero)
    {
        ViewHeroUpRank view = UINodeManager.Instance.ShowUINodes<ViewHeroUpRank>(UIMANAGE_MUTEX.UIMANAGE_ViewHeroUpRank, UIManager.Instance.m_anchorCenter.transform);
        view.UserHeroData = hero;
    }
}
