/// <summary>
/// SKILL_INDEX aliases AUTO at 4, AUTO_Max and BEATTACKED share 5, and KILLENEMY is 6.
/// </summary>
public enum SkillDataCache
{
	SkillDataCache_AUTO = 4,
	SkillDataCache_SKILL_INDEX = 4,
	SkillDataCache_AUTO_Max,
	SkillDataCache_BEATTACKED = 5,
	SkillDataCache_KILLENEMY
}
