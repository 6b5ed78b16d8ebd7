/// <summary>
/// Four members that reuse the UI_Hide_Samll_Chat numbers, such as 107 and 108.
/// </summary>
public enum UI_Hide_Samll_Energy
{
	CityBattleResult = 18,
	UIMANAGE_ViewCastleUpAward = 107,
	UIMANAGE_ViewLordUpAward = 108,
	UIMANAGE_ViewHeroLevelUp = 184
}
