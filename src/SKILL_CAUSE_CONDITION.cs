/// <summary>
/// Skill trigger conditions numbered 0 to 6, with Common as the default zero value.
/// </summary>
public enum SKILL_CAUSE_CONDITION
{
	SKILL_CAUSE_CONDITION_Common,
	SKILL_CAUSE_CONDITION_SelfDie,
	SKILL_CAUSE_CONDITION_AnyoneDie,
	SKILL_CAUSE_CONDITION_EnemyDie,
	SKILL_CAUSE_CONDITION_FriendDie,
	SKILL_CAUSE_CONDITION_AddSelfProp,
	SKILL_CAUSE_CONDITION_EnterRoomForTar
}
