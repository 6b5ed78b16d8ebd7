/// <summary>
/// Its single member, Run, equals 1, so the default zero is unnamed.
/// </summary>
public enum Soldier_FailType
{
	Soldier_FailType_Run = 1
}
