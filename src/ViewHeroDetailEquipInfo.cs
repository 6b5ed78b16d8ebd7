/// <summary>
/// 装备信息面板
/// </summary>
public class ViewHeroDetailEquipInfo : PageBaseRpgHero
{
    /// <summary>
    /// 不包括5个坑
    /// </summary>
    private ViewHeroDetailEquipBaseInfo _viewEquipBase;
    /// <summary>
    /// 勋章信息
    /// </summary>
    private ViewHeroDetailEquipMetalInfo _viewMedalInfo;
    public static ViewHeroDetailEquipInfo Instance = null;
    /// <summary>
    /// Finds both child views and registers the single tracked instance, which OnDestroy clears.
    /// </summary>
    public void Awake()
    {
        _viewEquipBase = TsTools.FindChildCom<ViewHeroDetailEquipBaseInfo>(transform, "ViewHeroDetailEquipBaseInfo");
        _viewMedalInfo = TsTools.FindChildCom<ViewHeroDetailEquipMetalInfo>(transform, "ViewHeroDetailEquipMetalInfo");
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public override void InitData(RpgHeroData client, common.UserHero hero)
    {
        // Adds nothing to the base class handling.
        base.InitData(client, hero);
    }

    public override void Refresh()
    {
        // Does nothing until a hero record is set.
        if (UserHeroData == null)
        {
            return;
        }
        if (_viewEquipBase != null)
        {
            // Both children receive the static ViewHeroDetail.OnUpdateHero as their callback, read
            // at the moment of this call.
            _viewEquipBase.Init(UserHeroData, ViewHeroDetail.OnUpdateHero);
        }
        if (_viewMedalInfo != null)
        {
            _viewMedalInfo.Init(UserHeroData, ViewHeroDetail.OnUpdateHero);
        }
    }
}
