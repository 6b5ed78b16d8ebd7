/// <summary>
/// Three death kinds: Fly at 0, Wait at 1, Ground at 2.
/// </summary>
public enum Soldier_DieType
{
	Soldier_DieType_Fly,
	Soldier_DieType_Wait,
	Soldier_DieType_Ground
}
