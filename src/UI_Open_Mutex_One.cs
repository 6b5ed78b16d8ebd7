/// <summary>
/// View identifiers with explicit numbers, except Mutex_BuildingUpgradeView, which takes 0 by
/// default. Members are not in numeric order: Mutex_Welcome_AliancejoinView at 90 comes before
/// Mutex_ViewCastleResBuild at 42. Because every value is explicit, declaration order does not
/// matter. A new member appended without a value would become 200, one past UIMANAGE_ViewSettings.
/// </summary>
public enum UI_Open_Mutex_One
{
	Mutex_BuildingUpgradeView,
	Mutex_ViewSelectStage = 5,
	Mutex_RpgHeroBag = 15,
	CityBattleResult = 18,
	Mutex_SoliderCamp = 21,
	Mutex_Hospital = 24,
	ViewWatchTower = 32,
	Mutex_ViewWatchTowerDetail = 34,
	Mutex_ViewMail = 40,
	Mutex_BuildingLevelResourceInfo = 44,
	Mutex_BackPackPanel = 48,
	Mutex_Welcome_AliancejoinView = 90,
	Mutex_ViewCastleResBuild = 42,
	Mutex_UpdateBuilding = 43,
	Mutex_BuildingLevelCampInfo = 45,
	Mutex_BuildingCellarView = 47,
	Mutex_ViewSupremeHeadquarters = 59,
	Mutex_BuildingLevelHeadquarterInfo = 60,
	Mutex_ViewCityWall = 62,
	Mutex_ViewCollege = 69,
	Mutex_ViewScienceCategoryPanel = 71,
	Mutex_ViewCityWallTrapFactory = 77,
	Mutex_ViewLeague = 80,
	UIMANAGE_ViewCastleUpAward = 107,
	Mutex_ShowViewForging = 111,
	Mutex_ShowViewWarHall = 112,
	Mutex_ViewEmbassy = 126,
	Mutex_ViewWorldBookmark = 131,
	UIMANAGE_ViewMissionPanel = 172,
	UIMANAGE_ViewLingzhu = 196,
	UIMANAGE_ViewSettings = 199
}
