/*
 * Soldier actions: Die is 4, following the explicit Attack at 3; Max is 8; CROPS_Die is 100.
 */
using UnityEngine;

public enum SOLDIER_ACTION
{
	SOLDIER_ACTION_Idle,
	SOLDIER_ACTION_Run,
	SOLDIER_ACTION_Attack = 3,
	SOLDIER_ACTION_Die,
	SOLDIER_ACTION_BattleWin,
	SOLDIER_ACTION_BattleFail,
	SOLDIER_ACTION_WinChase,
	SOLDIER_ACTION_Max,
	SOLDIER_ACTION_CROPS_Die = 100
}
