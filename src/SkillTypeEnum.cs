/// <summary>
/// Five skill slots, from Attack at 0 through Big at 4.
/// </summary>
public enum SkillTypeEnum
{
	Attack,
	SKill1,
	Skill2,
	Skill3,
	Big
}
