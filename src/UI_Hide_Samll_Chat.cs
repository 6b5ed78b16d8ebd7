/// <summary>
/// Its explicit numbers match the same-named members of UI_Open_Mutex_One, such as CityBattleResult
/// at 18.
/// </summary>
public enum UI_Hide_Samll_Chat
{
	UIMANAGE_MUTEX_BuildingUpgradeView,
	CityBattleResult = 18,
	CityBattleView = 25,
	Mutex_UpdateBuilding = 43,
	UIMANAGE_ViewCastleUpAward = 107,
	UIMANAGE_ViewLordUpAward = 108,
	UIMANAGE_ViewHeroLevelUp = 184
}
