/// <summary>
/// Three move kinds, with Idle at 0 as the default.
/// </summary>
public enum Soldier_MoveType
{
	Soldier_MoveType_Idle,
	Soldier_MoveType_Syn,
	Soldier_MoveType_Delay
}
