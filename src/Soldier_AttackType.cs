/// <summary>
/// Attack kinds with gaps: Idle 0, Track 1, Attack 3, Wait 7.
/// </summary>
public enum Soldier_AttackType
{
	Soldier_AttackType_Idle,
	Soldier_AttackType_Track,
	Soldier_AttackType_Attack = 3,
	Soldier_AttackType_Wait = 7
}
