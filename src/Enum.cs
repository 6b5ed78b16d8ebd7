/// <summary>
/// Shared enums and callback signatures for battles and the city: AI action states, unit kinds,
/// attack targets, corps types, hero states, map object kinds, chapters and copy progress. Most
/// enums pin explicit integer values, so a stored or compared number keeps its meaning even if
/// members are reordered. Several enums end with a MAX member that sits past the highest real
/// value. The delegates only fix the shapes of callbacks, such as a finished city battle or a
/// clicked building.
/// </summary>
public enum CAIState
{
	CAIState_Idle = 0,
	CAIState_Run = 1,
	CAIState_Run_Fast = 2,		//加快速
	CAIState_CommonAttack = 3,	//普通攻击
	CAIState_CommonAttack1 = 4,	//攻击1
	CAIState_CommonAttack2 = 5,
	CAIState_CommonAttack3 = 6,
	CAIState_SpecialAttack = 7,	//特殊攻击
	CAIState_Die = 8,
	CAIState_Idle_Wait = 9,		//待机
	CAIState_SwimAndFrozen = 10,	//游泳和冰冻
	CAIState_Sprint = 11,
	CAIState_HitBack = 12,		//击中后退状态
	CAIState_WaitSpecialAttack = 13,	//等待特殊攻击状态
	CAIState_WaitSpecialAttackLoop = 14,  //等待特殊攻击状态 循环
	CAIState_BeAttacked = 15,	//被击中
	CAIState_GameWin = 16,
	/// <summary>
	/// 17 equals the count of the states above, which run from 0 to 16 without gaps.
	/// </summary>
	CAIState_MAX = 17,
}

public enum CAIType
{
	CAIType_Hero = 0,	//英雄	
	CAIType_Monster = 1,	//怪物
} 

public enum CATTACKARM_TYPE
{
	CATTACKARM_TYPE_Enemy = 0,      // 表示这个攻击力对敌人伤害
	CATTACKARM_TYPE_Friend = 1,     // 表示这个攻击力对友善伤害
	CATTACKARM_TYPE_Self = 2,       // 表示这个攻击力对自己的伤害
}
/// <summary>
/// With no access modifier this enum is internal to its assembly, and its one member fixes the
/// sector count at 3.
/// </summary>
enum COPY_DATA
{
	COPY_DATA_SECTOR_NUM      = 3,     //关卡个数
}

public enum CORP_ATTACETYPE
{
	/** 进攻 */
	CORP_ATTACETYPE_ATTACK = 0,

	/** 防御 */
	CORP_ATTACETYPE_DEFEND = 1,

	/// <summary>
	/// Equals 2, the count of the attack and defend values above it.
	/// </summary>
	CORP_ATTACETYPE_MAX     = 2,
}
public enum CORP_CONST{
	CORP_CONST_CORPS			= 4,	//兵种个数
	CORP_CONST_HERONUM          = 5,    //参战将领数
	/// <summary>
	/// 12 is its own cap, not the sum of 4 corps and 5 heroes, which is 9.
	/// </summary>
	CORP_CONST_COUNT			= 12,	//兵种和将领允许的最大数量
};
/** 战斗兵种类型 */
public enum CORP_TYPE
{
	/** 步兵 */
	CORP_TYPE_INFANTRY = 1,

	/** 骑兵 */
	CORP_TYPE_CAVALRY = 2,

	/** 弓兵 */
	CORP_TYPE_BOWMAN = 3,

	/** 投石车 */
	CORP_TYPE_CATAPULT = 4,

	/** 克步兵 */
	CORP_TYPE_ANTI_INFTRY = 5,

	/** 克骑兵 */
	CORP_TYPE_ANTI_CAVALRY = 6,

	/** 克远程 */
	CORP_TYPE_ANTI_RANGED = 7,
        
	/** 城墙 */
	CORP_TYPE_RAMPART = 8,

	/// <summary>
	/// Values start at 1, so MAX at 9 is one more than the eight real types.
	/// </summary>
	CORP_TYPE_MAX         = 9,	
};
public enum CObjectType
    {
        /// <summary>
        /// Non-building kinds take negative values below the citadel's 0, and Begin at -5 lies
        /// under both of them.
        /// </summary>
        CObjectType_Begin         = -5,
        CObjectType_Arena         = -3,
        CObjectType_Tile          = -1,
        CObjectType_Citadel       =  0,       // 城堡
        CObjectType_CityWall      =  1,       // 城墙
        CObjectType_Cellar        =  2,       // 地窖
        CObjectType_ObservationTower =  3,    // 了望塔
        CObjectType_Barracks      =  4,       // 兵营
        CObjectType_Hospital      =  5,       // 医院
        CObjectType_LumberYard    =  6,       // 锯木厂
        CObjectType_Quarry        =  7,       // 采石场
        CObjectType_Vein          =  8,       // 铁矿
        CObjectType_Farm          =  9,       // 农场
        CObjectType_Manor         =  10,      // 庄园
        CObjectType_College       =  11,      // 学院
        CObjectType_ForgingPlant  =  12,      // 锻造厂
        CObjectType_Market        =  13,      // 市场
        CObjectType_Embassy       =  14,      // 大使馆
        CObjectType_WarHall       =  15,      // 狼都
        CObjectType_Prison        =  16,      // 监狱
        CObjectType_Altar         =  17,      // 祭坛
        /// <summary>
        /// The cave and battle jump to 900 and 901, so the values have gaps, and Max at 1000 is
        /// above every member rather than a count.
        /// </summary>
        CObjectType_SoldiersCave  =  900,     // 士兵洞穴
        CObjectType_Battle        =  901,     // 战斗
        CObjectType_Max           =  1000,
    };

public enum CPlayerZHIYE
{
	/// <summary>
	/// These members take implicit values 0, 1 and 2 in declaration order, so reordering them
	/// changes their numbers.
	/// </summary>
	CPlayerZHIYE_STRENGTH,	//力量
	CPlayerZHIYE_MINJIE,	//敏捷
	CPlayerZHIYE_ZHILI,
};

public enum ChapterType
{
	Normal = 0,
	Elite = 1,
	Challenge = 2,
}

/// <summary>
/// Also has no access modifier, so it is internal to its assembly.
/// </summary>
enum ChatView_Type
{
	ChatView_Aliance = 0,
	ChatView_World = 1,
}

public delegate void CheckItemStatusConflictCallBack(bool haveConflitct);

public delegate void CityBattleFinished(int camp, int[] loseSoldier);

public enum CityWall_PosType
{
	PosType_SoliderIndex = 3,
	PosType_CityWallIndex = 4,
}

public delegate void ClickBuildingHandler(CSLGObject cObjectType);

public enum CopyState
{
	None = 0,
	Fighting = 1,
	WaitMove = 2,
	MoveToNext = 3,
	Pausing = 4,
}

public delegate void CopyStreamResourceCallBack();

public enum CorpHeroState
{
	/** 待机 */
	CorpHeroState_idle = 0,
	/** 胜利待机 */
	CorpHeroState_idle_win = 1,
	/** 奔跑 */
	CorpHeroState_Run = 2,
	/** 攻击跟踪 */
	CorpHeroState_attack_track = 3,
	/** 开战待机 */
	CorpHeroState_attack_idle = 4,
	/** 攻击 */
	CorpHeroState_attack_attack = 5,
	/** 技能 */
	CorpHeroState_attack_skill = 6,
	/** 死亡飞行 */
	CorpHeroState_die_fly = 7,
	/** 死亡等待 */
	CorpHeroState_die_wait = 8,
	/** 倒地 */
	CorpHeroState_die_ground = 9,

	/// <summary>
	/// 10 equals the count of the states 0 to 9 above.
	/// </summary>
	CorpHeroState_MAX = 10,
}
