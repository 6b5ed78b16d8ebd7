/*
 * Static holder for global state and delegate hooks shared by the battle code. Every hook starts
 * null, so callers check it before use, as CBaseAiCorps does with LoadResCallBack.
 */
using UnityEngine;

public class GlobalRPG
{
	public static bool m_allTimeStop = false;

	public static float trueTimeDeltaTime = 0f;

	/// <summary>
	/// Loads a resource by an int and a name and hands the GameObject to the callback; CBaseAiCorps
	/// passes 1 for formations and 0 for soldier models.
	/// </summary>
	public static LoadResByTypeCallBack LoadResCallBack = null;

	public static RPGUserInfo m_userInfo = new RPGUserInfo();

    public static StartSpecialSkillState startSpecialSkillState = null;

    public static UpdateSpecialSkillState updateSpecialSkillState = null;

    public static EndSpecialSkillState endSpecialSkillState = null;

    public static AverageHeroCenterCallBack averageHeroCenterCallBack = null;

    /// <summary>
    /// Read once from Unity's Application when the class is first used.
    /// </summary>
    public static bool StateHelper = Application.isEditor;

    public static RPGBattleFinish rpgBattleFinish = null;

    public static RPGHurtMessage rpgHurtMessage = null;

    public static RPGConstantConfigParam rpgConstantConfigParam = null;

    public static CityBattleFinished cityBattleFinished = null;

    public static SetBattleSkill setBattleSkill = null;

    public static SetBattleSkill initBattleBlood = null;

    /// <summary>
    /// Also read once from Unity's Application at class initialization.
    /// </summary>
    public static string bundleIDHelper = Application.bundleIdentifier;

    public static RPGTriggerMonsters rpgTriggerMonsters = null;

    public static RPGAudioPlay selectSkillAudioPlay = null;

    public static RPGAudioPlay rpgAudioPlay = null;

    public static RPGAudioPlay attackAudioPlay = null;

    public static RPGAudioPlay beAttackedAudioPlay = null;

    public static RPGAudioPlay diedAudioPlay = null;

    public static RPGShake rpgShake = null;
}
