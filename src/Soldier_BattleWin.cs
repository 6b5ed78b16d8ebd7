/// <summary>
/// Two values, Idle at 0 and Win at 5, where Win shares the value of SOLDIER_ACTION_BattleWin.
/// </summary>
public enum Soldier_BattleWin
{
	Soldier_BattleWin_Idle,
	Soldier_BattleWin_Win = 5
}
