/// <summary>
/// Three movement effects for skills, with NONE as the default zero.
/// </summary>
public enum SKILL_MOVE_EFFECT
{
	SKILL_MOVE_EFFECT_NONE,
	SKILL_MOVE_EFFECT_SPRIT,
	SKILL_MOVE_EFFECT_HITBACK
}
