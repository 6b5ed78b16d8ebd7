using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Higher number means a lower-end device.
/// </summary>
public enum DeviceLevel
{
    High = 0,           //高端
    Medium = 1,         //中端
    Low = 2,            //低端
};

public enum DirectionMove
{
    Up = 0,
    Left = 1,
    Down = 2,
    Right = 3,
}

/// <summary>
/// Tells the downloader whether to do nothing, try again or give up after a failure.
/// </summary>
public enum DownLoadFailedState
{
    nothing = 0,        //无动作
    retry = 1,          //重试
    failed = 2,         //放弃
}

public delegate void DownLoadProgressDelegate(float value, string filename, string sizeTips, string downLoadSpeed);

public delegate void DownLoadSpeedDelegate(string downLoadSpeed);

/// <summary>
/// Values follow the update flow but are not strictly ordered by progress: main-package states (7
/// to 9) come after success (5) and failure (6).
/// </summary>
public enum DownLoadState
{
    nothing = 0,       //未进行更新
    doing = 1,          //准备更新图片 不下载UIPrefab
	version = 2,            //检查版本文件错误
	doingUnzip = 3,          //解压缩中
	startUnzip = 4,         //开始解压缩
    scuess = 5,       //解压缩完成
    failed = 6,         //各种原因 下载失败
    downloadObb = 7,    //开始下载主包
    downloadObbFinish = 8,  //主包下载完成
    downloadObbFailed = 9, //主包下载失败或者是正在下载主包又进来了
}

public enum EClickT
{
  None,
  Msg,
  GotoMap,
}
/**
* 仅被CAIProcessEffectBuff 状态process使用。作用是使用某个局部变量判断状态
*/
public enum EFFECT_MODE
{
    /**
     * 没有动画播放，直接就结束状态
     */
    EFFECT_None,
    /**
     *  使用动画播放，当播放完我们结束状态
     */
    EFFECT_Aimation,
    /**
     * 持续状态函数
     */
    EFFECT_Time,
}

public enum EGridType
{
    PLAIN = 0,     //平原
    LAKE,          //湖泊
    MOUNTAIN,      //山脉
    FOREST,        //森林
    WONDER_FOREST, //森林中的妖怪
    WONDER,        //妖怪
    WONDER_LAND,   //地面妖怪 占2个格子以上
    TINY_WONDER,   //矮妖怪 例如哥布林
}

public enum ETileType
{
    None,
    Desert,
    Snow,
    Grass,
    Lake,
    Sur,
    Sur4,
    Rock,
    Border,
}
 
// 一个时间状态结束时会被调用的回调函数
public delegate void      EffectTimeOver();

/** ai类型 */
public enum EmAiType
{
	/** 英雄ai */
	Hero,
	/** 怪物ai */
	Monster,
}
public enum EmBagItemType
{
    Bag_Special,    //特殊道具
    Bag_Res,        //资源道具
    Bag_Speed,      //时间加速道具
    Bag_Battle,     //战斗属性Buff
    Bag_Box,        //宝箱
    Rpg_Consume,    //Rpg消耗品
    Rpg_Frag,       //Rpg碎片
    Rpg_Compose_Book, //Rpg图谱
    Rpg_Metal,      //Rpg制造
    Rpg_Trophie,    //Rpg功勋
}

/// <summary>
/// Numbers are sent as analytics action codes, so existing values must never change; append new
/// ones with the next free number.
/// </summary>
public enum EmBiAction
{
    None = 0,                       //无效动作
    REGISTER = 1,
    LOGIN = 2,
    RECONNECT= 3,
    REPLAY = 4,                     //回放
    MOVE = 5,                       //移城
    CROSSSERVER = 6,                //战区转换
    TUTORIAL = 7,                   //新手引导步骤
    PAY = 8,                        //充值
    LEVELUP = 9,                    //大本升级
    BLEVELUP = 10,                  //建筑升级
    GOLDCOST = 11,                  //金条消耗
    GOODSCOST = 12,                 //道具消耗
    TASKCOMPLETE = 13,              //任务完成
    LOGOUT = 14,                    //logout
    UNLOCKAREA = 15,                //解锁区域
    COLLECTIONRES = 16,             //每日收取资源
    ALIANCEOPTION = 17,             //联盟操作（创建 加入 退出）
    RPGMAP = 18,                    //rpg行军
    TRAINSOLDIERS = 19,             //训练士兵
    RESEARCH = 20,                  //研究科技
    STARTDOWNLOAD = 21,             //开始下载
    FINISHDOWNLOAD = 22,            //完成下载
    DOWNLOADUPDATEFLAG = 23,        //打上下载更新标记，即使没有下载也要打标记
    ENTERGAMEWITHOUTDOWNLOAD = 24,  //不用安装也能进入游戏
    GAMESCORESHOW = 25,             //游戏评分入口展示
    GAMESCORELIKE = 26,             //用户默认游戏
    GAMESCORESUGGEST = 27,          //更好的意见和建议
    WorldPoint = 28,                //地图坐标点击
    GAMESTART = 29,                 //进入游戏
    FAILEDDOWNLOAD = 30,
    STARTGETVERSION = 31,
    FIRSTSTARTGETVERSION = 32,      //第一次开始下载
    FIRSTSTARTDOWNLOAD = 33,        //第一次重新下载
    ENDGETVERSION = 34,
    FIRSTENDGETVERSION = 35,        //第一次下载完成
    FAILEDGETVERSION = 36,
    USERLOGINSTART = 37,            //开始登录
    CAMPAIGNBATTLE = 38,            //闯关
    GETONLINEREWARD = 39,           //打开奖励时领取奖励
    OPENONLINEREWARD = 40,          //点击打开
    OPENSEVENSIGN = 41,             //打开七日签到
    GETSEVENSIGN = 42,              //领取七日签到
    CLICKGETSEVENSIGN = 43,          //点击领取七日签到
    OPENFirstRecharge = 44,          //打开首冲
    VIEWSTORYSHOW = 45,              //新手引导看动画
    ALLIANCERECOMMENDSTEP1 = 46,          //联盟推荐快速引导第一步
    ALLIANCERECOMMENDSTEP2 = 47,          //联盟推荐快速引导第二步
    ALLIANCERECOMMENDSTEP3 = 48,          //联盟推荐快速引导第三步
    SPLASHTIME = 49,                 //展示加载图的时长
    PopupExitGamePanelByEsc = 50,    //按esc退出游戏面板
    OnClickExitBtn = 51,
    OnClickQuestionnaire = 52,      //点击调查问卷
    RPG_Hate = 53,                  //rpg地下城讨厌
    RPG_Like = 54,                  //RPG地下城喜欢
    Hunt_Hate = 55,                 //打猎用户讨厌
    Hunt_Like = 56,                 //打猎用户喜欢
    USERMARCH = 57,                 //用户行军前时间
    USERSCOUT = 58,                 //用户侦查前时间
    CASTLEWATCH = 59,               //城堡视野
    MAINMENUBTN = 60,               //UI下倒数第二的菜单按钮 打开跳转面板
    SOLDIERSTREAT = 61,             //士兵治疗
    MAILCHECK = 62,                 //邮件检测
    STARTDOWNLOADOBB = 63,          //开始下载主包
    FINISHDOWNLOADOBB = 64,         //主包下载完成
}
public enum EmChallengeState
{
	NoLianmeng = 0,	//没有联盟
	NoTech = 1,     //科技等级不够
	Battle  =2 , //挑战
}
/// <summary>
/// Only Unlock (3) is an unlocked state; values 0 to 2 are all still locked.
/// </summary>
public enum EmCityAreaState
{
  Lock      = 0,   //未解锁  有一个解锁按钮
  CanUnLock = 1,   //未解锁  但是有资源可以解锁
  Battle    = 2,   //未解锁  有战斗
  Unlock    = 3,   //已解锁  显示战斗个数
}
public enum EmComposeChkState
{
	None = 0,	    //无配方
	MatEnough = 1,  //素材足够
	MatNotEnough = 2,//素材不足
	GoldEnough = 3, //金币足够
	GoldNotEnough = 4,//金币不足
	ComposeAble = 5,//可以合成
	ComposeUnAble = 6,//不可合成
}
/** 行动类型 */
public enum EmCropsType
{
	GATHER = 0,				//采集	
	ENCAMP = 1,				//扎营
	BATTLE = 2,				//战斗
	SCOUT = 3,				//侦查
	RALLY = 4,				//发起联盟战斗
	RALLY_JOIN = 5,			//参与联盟战斗
	RESOURCE_SEND = 6,		//运输任务
	REINFORCE = 7,			//驻扎
	ATTACK_MONSTER = 8,		//攻打野怪
	ATTACK_NPC_CITY = 9,    //攻打NPC城池
	GARRISON = 10,          //要塞驻军
	WONDER_BATTLE = 11,     //攻打世界奇观
	COMPAINBATTLE = 99,		//闯关
}
public enum EmEquipState
{
  None,
  LevelLimitButOwn,       //等级不够  但是够突破到下一阶  已拥有
  LevelLimitButCanGet,    //等级不够  但是够突破到下一阶  没吃可突破
  LevelLimitAndNoGood,    //等级不够  且不够突破到下一阶
  LevelEnoughAndOwn,      //已拥有
  LevelEnoughAndCanGet,   //没有  但可以突破获得
  LevelEnoughButNoGood,   //没有 且不可以突破获得
  Equip
}
public enum EmEquipStyle
{
  HeroBag,    //背包中列表用
  HeroDetail, //详情界面
  UpRank      //英雄突破界面用
}

public enum EmHeroOption
{
  UpExp,        //升级
  EquipItem,    //装备
  UpRank,       //突破
  UpQuality,    //升品
  ComposeItem,  //合成
  UnLockHero,    //解锁
  
}
public enum EmHeroOwnState
{
  Lock = 0,        //未获得
  Own  = 1,       //已获得
  CanUnlock    //未获得  但可以解锁
}
/// <summary>
/// Starts at 1, so a zero value is not a valid state.
/// </summary>
public enum EmHeroState
{
	FREE = 1,			//空闲
	MARCHING = 2,		//行动中
	HIDING = 3,			//隐藏(玩家没有这个状态)
	CAPTURE = 4,        //被捕获(玩家没有这个状态)
	DEAD = 5,           //死亡(玩家没有这个状态)
}

public enum EmHudType
{
	Normal,
	Crit,
}

public enum EmLegionSkillType
{
	Tactics = 1,//战术军团
	Logistics = 2,//后勤军团
  Administration = 3,	//行政军团
}

public enum EmLevelType
{
  Common,
  Elite
}
/** 行军状态 */
public enum EmMarchState
{
	INIT = 0,			// 初始化状态
	MARCHING = 1,		// 行军中
	ARRIVED = 2,		// 到达目的地
	RETURNING = 3,		// 返回
	ARRIVED_HOME = 4,	// 到家返回途中
	GATHERING = 5,		// 采集中
	ENCAMPING = 6,		// 扎营中
	RALLY_ASSEMBLING = 7,	// 联盟战斗集结中...
	RALLY_ASSEMBLED = 8,	// 队伍已全部到达,等待出发战斗...
	REINFORCING = 9,	// 支援中(去支援)
	GARRISON = 10,		// 驻军中
	OCCUPY = 11,		// 占领要塞
}
/** 行动类型 */
public enum EmMarchType
{
	None = 0,					//无效行军
	Scout = 1,					//侦察行动
	Battle = 2,					//攻打一座城池
	Gather_Resource = 3,		//采集资源
	Encampment =4 , //扎营
	Attack_Monster = 5,         //攻打野怪
	Alliance_Reinforce = 6,		//联盟加援
	Alliance_Trade = 7,			//联盟交易
	Alliance_Rally_Battle = 8,	//联盟号召战斗
	Alliance_Rally_Assembly = 9,//联盟号召集合
	Attack_Npc_City = 10,         //攻打野怪城池
	Alliance_Garrison = 11,     //在要塞中驻扎
	WONDER_BATTLE = 12,         //攻打世界奇观	
	Z_Coming = 98,
	BattleConflic = 99,			//战斗用的冲突
}
/// <summary>
/// Ids key the notification badge tree, and Root is 1 so that 0 can mean none.
/// </summary>
public enum EmNotifyIds
{
	None = 0,
	Root = 1,
	Guild = 2,
	Mail = 3,
	ItemBag = 4,
	HeroBag = 5,
	Quest = 6,
	Setting = 7
}
public enum EmProcessState
{
	MoveTo = 0,
	MoveBack = 1,
	Finished = 2,
}
public enum EmPropType
{
  Strength,
  Agility,
  Intelligence
}
/// <summary>
/// None still blocks other speed-up insertion, so it differs from having no state.
/// </summary>
public enum EmQueSpeedState
{
  None,        //等于没有挂队列加速  但会影响 其他插入使用  不能挂队列加速
  Diamond,      //需要用钻石加速
  Free,        //免费
  Help,        //需要帮助
  GoTo,       //没钻石的  进入下一界面
}

public enum EmRallyChange
{
	Created,    //创建了集结
	Kick,	    //踢出
	Change,	    //修改
	Cancel,     //解散
	Marched,    //出发
};

public enum EmRallyMarchChange
{
	None,	    //无变化
	KickMember, //踢出成员
	SpeedUpMember,//加速成员
	MemberArrived,//成员到达
};

public enum EmRpgGood
{
  None,
  Consume,      //消耗品
  Frag,         //碎片
  ComposeBook,  //制造图
  Medal,        //勋章
  Trophie,      //战利品
}

public enum EmSceneState
{
	NONE,
	Login,
	Castle,
	Kindom,
	World,
	Battle,
	CityBattle,
	PVESelect,
	Film,
	FilmOpen,
	MainUI_IntoDead,	//主界面 出征后  也就是这个场景中没有部队和UI 在主角征战中的部队界面是进来了的
	Battle_IntoDead,	//战斗界面  出征
}
/// <summary>
/// Explicit values start at 1; 0 is not a valid formula.
/// </summary>
public enum EmSkillBuffFormulaType
{
	AddNum=1,	//属性加固定数
	MultiProp=2,	//属性乘系数
	MultiLev=3	//英雄乘技能系数
};

/** 页签的类型 */
public enum EmTabType
{
	None = 0,

	/** 任务拆的标签 */
	Quest_Turf = 1,
	Quest_Admin = 2,
	Quest_Guild = 3,
	Quest_Vip = 4,
	/** 英雄背包 */
	Rpg_Hero_Bag = 5,
	Rpg_Hero_Frag = 6,
	Rpg_Hero_Item = 7,

	RpgItem_Consumable = 8,
	RpgItem_Fragment = 9,
	RpgItem_ComposeBook = 10,
	RpgItem_Medal = 11,
	RpgItem_Trophie = 12,

	Rpg_Hero_Detail_Equip = 13,
	Rpg_Hero_Detail_Skill = 14,
	Rpg_Hero_Detail_Prop = 15,

	Lm_Battle_Rall_Attack = 16,
	Lm_Battle_Rall_Defense = 17,

	/** 地图标签 */
	Map_Bookmark_All = 18,
	Map_Bookmark_Favorite = 19,
	Map_Bookmark_Friend = 20,
	Map_Bookmark_Enemy = 21,

	/**装备类型**/
	GEquip_Type_TouKui = 51,
	GEquip_Type_HuJia = 52,
	GEquip_Type_TuiBu = 53,
	GEquip_Type_Wuqi = 54,
	GEquip_Type_FuShou = 55,
	GEquip_Type_ShiPin = 56,

	//装备品质，放置在BagItem上
	GEquip_Q_White = 61,
	/// <summary>
	/// The offset from EquipQuality is 60, so GEquip_Q_White (61) matches White (1) + 60.
	/// </summary>
	GEquip_Q_Green = 62,
	GEquip_Q_Blue = 63,
	GEquip_Q_Purple = 64,
	GEquip_Q_Gold = 65,
}


/// <summary>
/// SerializeField is a field attribute; on an enum it has no effect on how the enum serializes.
/// </summary>
[UnityEngine.SerializeField]
public enum Em_UIDisType
{
    Normal=0,
    FADE_IN_OUT=1,
};

public delegate void EndSpecialSkillState();

public enum EquipQuality
{
    White = 1,
    Green = 2,
    Blue = 3,
    Purple = 4,
    Gold = 5,
};
/// <summary>
/// These values line up with the GEquip_Type_* tabs minus 50, so keep both in step.
/// </summary>
public enum EquipType
{
    TouKui = 1,
    HuJia = 2,
    TuiBu = 3,
    WuQi = 4,
    FuShou = 5,
    ShiPin = 6,
};

public enum EventManagerType
{
    OnPressEscape = 0,              // 返回 
    LoadSceneFinished = 1,          // 切换场景的事件 比如城战 
    /// <summary>
    /// From here values are implicit (2, 3, 4); insert only at the end.
    /// </summary>
    PaySuccess,                     //充值成功//LuaEvent
    TrainSoldierNormal,             //士兵训练成功LuaEvent
    ViewStoryMainRefresh,           // 主界面新手引导
}
public struct FilterData
{
	public int Key;			//筛选的key值
	public string Name;		//筛选的名字
}
public enum FindTypeEnum
{
    target_最近,
    target_血最少,
};

public enum ForgeType
{
    Forge = 0,
    Up = 1,
};

/// <summary>
/// Zero-based, unlike EquipQuality which starts at 1.
/// </summary>
public enum GOODS_QUALITY
{
	QUALITY_changgui = 0,//常规
	QUALITY_hanjian,//寒剑
	QUALITY_xiyou,//稀有
	QUALITY_shishi,//史诗
	QUALITY_chuanqi,//传奇
	QUALITY_xunzhang,//勋章
};
/** 获得gameobject的回调
		* param p_gameObj 指定的gameObject
		*/
public delegate void GameobjectCallBack(GameObject p_gameobj);
/**
* 
* 计算各个区域（如触发的对话框，领主建筑血条界面等）真实的位置的回调，每帧调用。
*/
public delegate void          GetTruePosition();
/// <summary>
/// Takes a params array, so callers may pass any number of arguments, including none.
/// </summary>
public delegate bool IEventExecutor(params object[] args);
/// <summary>
/// State and state time are plain int/long, so the implementer decides what the numbers mean.
/// </summary>
public interface IFSMEntity
{
    int getState();
    void setState(int state);

    long getStateTime();
    void setStateTime(long time);
}

/** 配置表接口 */
public interface ITableBase
{
	/** bytes转换为类属性 */
	byte[] ToBytes();
	/** bytes转换 */
	void FromBytes(byte[] buffer);
	/** 使用xml数据初始化 */
	void Init(System.Xml.XmlNode node);
	/** 获取key值 */
	object GetKey();
}
public interface IViewNotifyNode
{
    /** 消息类型*/
    EmNotifyIds Id { get; set; }
    void UpdateTipCnt(int cnt);
}
public delegate void ItemChangeHandler();
/// <summary>
/// The first seven values match ItemType 0 to 6, but 7 differs in meaning between the two enums.
/// </summary>
public enum ItemSpeedType
{
    Time = 0,    //计时型
    Wood = 1 ,   //木材
    Stone = 2 ,  //石材
    Iron = 3  ,  //矿石
    Food = 4  ,  //食物
    Silver = 5,  //银币
    Gold = 6,    //金币
    Other = 7,   //特殊加速道具
}
/// <summary>
/// Values 0 to 6 overlap ItemSpeedType by number; do not reorder either one alone.
/// </summary>
public enum ItemType
{
    TimeUpSpeed = 0,    //计时型
    Wood = 1,           //木材
    Stone = 2,          //石材
    Ore = 3,            //矿石
    Food = 4,           //食物
    Silver = 5,         //银币
    Gold = 6,           //金币
    Special = 7,        //特殊道具
    Trophies = 8,       //战利品
    TrophiesDebris = 9, //战利品碎片
    Medal = 10,         //勋章
    MarthUpSpeed = 11,  //行军加速道具
    MarthBack = 12,     //行军召回道具
    ChangeName = 13,  //修改角色名
    ChangeNickName = 14,  //修改角色昵称
    ChangeAlianceName = 15,  //修改联盟名
    ChangeAlianceShortName = 16,  //修改联盟简称
    EquipmentMaterial = 17,       // 装备材料
    MaterialBox=18,                //宝箱
}
/// <summary>
/// Type_Max is a reserved bound (3), not a real type.
/// </summary>
public enum JoingCreateApply
{
    Type_JoingAliance = 0,//加入联盟
    Type_CreateAliacne = 1,//创建联盟
    Type_Apply = 2,//申请加入联盟
    Type_Max = 3,//预留三个  第二个已经拿了
}
/// <summary>
/// Starts at 2, so 0 and 1 are not languages.
/// </summary>
public enum LANGUAGE_TYPE
{
    CN = 2,
    EN = 3
};
public enum LMAlianceController_Leve
{
	Not_set = 0,	//未配置界面
	One_Leve = 1,
	Two_Leve = 2,
	Three_Leve = 3,
	Four_Leve = 4,
	Five_Leve = 5
};
public enum LMAlianceMembers_ViewType
{
  Manger,       //管理
  stay,         //驻扎信息
  helpFriends,  //帮助朋友
  translateRes, //运输信息
  abdicate,     //退位
  check         //审核
};
public enum LMChatViewCellSys_Type
{
	JoinAliance,
	LeveAliance,
	ChangeJob,
	NewLeader,
	KillOut
};
public enum LeaguePanelType  //联盟
{
  Type_Information,          //消息
  Type_Battle,               //战斗
  Type_Friends,              //联盟成员
  Type_Max
}
/** 加载原件的回调 有返回一个UnityEngine.Object对象
		* 请不要在此回调中处理任何对原file的操作代码逻辑全部写在file_load_callback回调中
		*/
public delegate UnityEngine.Object LoadBundleObjectHander( string _assetPath ) ;
/** 调用LoadFile加载的回调 */
public delegate void LoadCallBackHandler(HandlerParam p_handleParam);
/** Load压缩包资源的回调 */
public delegate void LoadComponentHandler(UnityEngine.Component component);
/** Load压缩包资源的回调GameObject效果 */
public delegate void LoadGameObjectHandler(GameObject obj);
/** 加载原件的回调 请不要在此回调中处理任何对原file的操作代码逻辑全部写在file_load_callback回调中 */
public delegate void LoadObjectHander(string _assetPath, LoadCallBackHandler loadCallBack
    , HandlerParam HP, string spawnName = "", bool loadAssets = true);
public enum LoadRPGRes
{
    RPG_Monster,
    RPG_ZhenXing,
    RPG_Building,
    RPGLoadRes_Effect,
    RPG_Hero,
    RPG_UI
}
public enum LoadRes
{
    LoadRes_Monster,
    LoadRes_ZhenXing,
    LoadRes_Building,
    LoadRes_Effect,
    LoadRes_Hero,
    LoadRes_UI
}
/** 加载资源的函数签名
      * param type 资源类型
      * param name 资源额外关键数据 例如 怪物编号，建筑编号等
      * param RPGGameobjectCallBack 接收获取指定object的回调
      */
public delegate void LoadResByTypeCallBack(int type, string name, RPGGameobjectCallBack p_callback);
/// <summary>
/// 通过表格枚举获取表格原件
/// </summary>
/// <param name="tableEnum">加载配置表类型</param>
/// <param name="ID">加载表格ID</param>
/// <param name="obj">返回对象</param>
public delegate void LoadTableByType<T>(int tableEnum, int ID, out T obj);
public delegate void LoadTableComplete();
/// <summary>
/// OpenDoor and Scale are explicit; the rest continue at 2, 3 and 4.
/// </summary>
public enum LoadingModel
{
	OpenDoor = 0,		//大门打开
	Scale = 1,		//缩放消失
	Black			//黑幕
	, CutScreen		//画面转场
	, Clound		//云跳场
}
public struct Log
{
    public string message;
    public string stackTrace;
    public LogType type;
}
public enum LoginState
{
  Start,
  Connecting,
  ErrorConfirm,
  Reconnecting,
  LoginSuccess
}
public delegate void LordTalentHandler();
public enum MailCategory
{
    System = 1,
    Report = 2,
    Mail = 3,
    Favorites = 4,
}
public delegate void MailChangeHandler();
public delegate void MailInfoHandler();
public delegate void MailNoticeChangeHandler();
/// <summary>
/// Mail types are grouped by hundreds: 101 and up are notices, 201 and up are reports, and 301 and
/// up are mail. Implicit members count up from each group start.
/// </summary>
public enum MailTypeEnum
{
    NOTICE = 101,  //通知
    REWARD,   //奖励
    SYSTEM,  //系统 
    UPDATE, //更新公告
    RESOURCE=201,//资源田
    CITY_BATTLE_REPORT,//城池战斗报告
    ENCAMP_BATTLE_REPORT,//扎营战斗报告
    SCOUT,//侦查
    BE_SCOUT,//被侦查
    MONSTER_BOSS,//野蛮人
    TRANSPORT_SEND,//送资源
    TRANSPORT_RECEIVE,//收到资源
    MAIL = 301, //邮件
    ALLIANCE_MAIL,  //联盟邮件
    KINGDOM_NOTICE,  //通知 公告 
};

/// <summary>
/// HasSymbolAndMatch (3) is the bitwise OR of HasSymbol (1) and HasMatch (2).
/// </summary>
internal enum MatchState
{
    HasSymbol = 1,//"<"
    HasMatch = 2,
    HasSymbolAndMatch=3
};
/// <summary>
/// Starts at 1, and the rest count up implicitly; append only.
/// </summary>
public enum Message_Type
{
  BuildUp=1,//升级建筑
  TrainSolider,//训练士兵
  CreateTrap,//创建游戏陷阱
  CureSolider,//治疗士兵
  MarchBack,//行军返回
  RallySoldiers,//集结部队
  ScienceResearch,//科技研究
  EquipForge,//锻造装备
  SoldiersCave,//士兵洞穴
  MissionVip,//使用vip
  GoldMetallurgy,//炼金术
  UpRankHero,//英雄升级
  UpQualityHero,//英雄升品
  UseItem,//使用道具
  AllianceHelp,//点击联盟建筑了
  BeHelped,//点击其他上的加速按钮了
  UnSelectArmyToMarch,//勾选行军时  没有士兵
  BuySuccess,                //充值成功
}
public enum MightType
{
  Army,
  Build,
  Hero,
	All,
}
public enum MissionCategory
{
	Build = 1,
	War = 2,
	Search = 3,
	Challenge = 4,	
	Grow = 5,
	Other = 6,
}
public enum MissionCellType
{
	Recommend,
	CompleteTitle,
	CompleteItem,
	NewTitle,
	NewItem,
}

public enum MissionState
{
	None,
	Complete,
	Receive,
	OnGoing
}


// some common define
public enum MissionType  {
	BuildCount			= 11,	//建筑数量 999 999 <=	
	BuildLevel			= 12,	//建筑等级 99 99 <=	
	TrainSolider		= 21,	//训练士兵 999 999 <=	
	TrainTrap			= 22,	//训练陷阱 99 99 <=	
	HeroDefend			= 23,	//英雄派遣 999 999 <=	
	SoliderCount		=	24  ,	//城内士兵数 999 999 <=	
	ScienceSearch		=	31  ,	//科技研究 99 99 <=	
	Campaign			=	41  ,	//战役 99 99 <=	
	Adventure			=	42	,	//冒险 99 99 <=	
	HeroCount			=	51  ,	//英雄数量 999 999 <=	
	HeroRankCount		=	52  ,	//突破次数 999 999 <=	
	QualityHeroCount	=	53  ,	//升品次数 999 999 <=	
	ArenaVictory		=	54	,	//竞技场任务类型 99 999 <=
	Ranking				=	55	,	//排名  99 9999
	GatherResource		=	100 ,	//收集资源 9999999999	
	AttackLord	=	601 ,	//攻打领主 9999999999	
	Scout		=	602 ,	//侦查 9999999999	
	Name		=	603 ,	//改名 9	
	GoToMap		=	604 ,	//进入世界 9	
	JoinAlliance	=	605 ,	//加入联盟 9	
	RandomTransfer	=	606 ,	//随机迁移城堡 9	
	Forge			=	607 ,	//铸造装备 9	
	AllianceHelpBuild	=	608 ,	//联盟帮助建筑
	AllianceHelpSearch	=	609 ,	//联盟帮助研究 
	CompleteManor	=	610 ,	//一个采集建筑达到了x级
	AttackMonster	=	611 ,	//攻打野怪
	KillMonster		=	612 ,	//击杀野怪
	Collection		=	613 ,	//收集品
	SingleReward	=	614 ,	//单笔充值奖励,任务参数是1
	DefendVictory	=	615 ,	//防御胜利次数
	LordLevel		=	616 ,	//领主等级
	DefendHeroCount	=	617 ,	//防守位置上的英雄个数
	Output			=	618 ,	//资源产量
	GoldMetallurgy	=	619 ,	//金币冶炼次数
	SpecifiedTransfer = 620 ,   //传送到指定区域
  AttackVictory = 621 ,//攻城胜利
};
public enum MoveState
{
	None,	// 没有移动
	Lower,	// 下降，立即可点击
	Move,	// 已经落下，移速中，不可点击
	Rise,	// 落下后逐渐回升像上移动的过程，立即可点击
}
public delegate void MultipleSelectHandler(long select);
public enum MultipleSelectItemType
{
    UpSpeedItem = 0,
    UseItem = 1,
    CrystalBuyItem = 2,
    AllianceBuyItem = 3,
    None = 4,
}
/// <summary>
/// Values 0 to 2 order reachability from none, to mobile, to WiFi.
/// </summary>
public enum NetworkReachabilityStatus
{
    AFNetworkReachabilityStatusNotReachable = 0,
    AFNetworkReachabilityStatusReachableViaMS = 1,
    AFNetworkReachabilityStatusReachableViaWiFi = 2,
};
// Below define auxiliary type
/** 按钮回调 */
public delegate void OnBtnClick();
public delegate void OnBuffChange(common.BuffInfo buffInfo);
/** 士兵数量发生变化 */
public delegate void OnChangeArmy(response.UserArmy army, long deltaCount);
/** 数据变更 */
public delegate void OnChangeData(float percent);
/**行军信息改变**/
public delegate void OnChangeMarchInfo(EmRallyMarchChange option, world.MarchInfo marchInfo);
public delegate void OnChangeMight(MightType type);
public delegate void OnChangeRally(EmRallyChange option, world.RallyTeamInfo teamInfo);
public delegate void OnChangeState(CAIBasePlayer player, int state);
public delegate void OnChangeWaringMarch(int type, world.WatchtowerInfo info);
/** 修改书签返回*/
public delegate void OnChgBookmark(world.WorldBookmarkReq.Action action, Network.SocketConnectEventArgs resp);
/** 点击回调 */
public delegate void OnClickHandler();
public delegate void OnClickMarchSkill(EffectBuffData data,int lev);
/** 点击技能回调 */
public delegate void OnClickSkill(SkillData data, int lev);
/** 关闭回调 */
public delegate void OnClose();
/** 数据发生变化 */
public delegate void OnDataChange();
/** 玩家进入自己的城池 */
public delegate void OnEnteredMap();
/** 英雄列表发生变化 */
public delegate void OnHeroLstChange(Dictionary<int, common.UserHero> hero);
/** 队列tick */
public delegate void OnQueTick();
public delegate void OnReceiveServerMsgHandler(Network.SocketConnectEventArgs e);
/** 某个英雄被取消或选中 */
public delegate void OnSelectHero(bool select, common.UserHero hero);
/** 某个英雄经验物品被选择了 */
public delegate void OnSelectHeroBagExpItem(ViewHeroExpBagItem sender, common.UserHero userHeroData);
/** 某个英雄被选择了 */
public delegate void OnSelectHeroBagItem(ViewHeroBagItemBase item, common.UserHero userHeroData);
/** 某个英雄碎片被选择了 */
public delegate void OnSelectHeroMedalBagItem(ViewHeroFragBagItem item);
public delegate void OnSelectProcess(bool p_show);
/** 过秒回调 */
public delegate void OnTick(long leftSeconds, string timeStr, float percent);
/** 更新部队列表 */
public delegate void OnUpdateArmy();
/// <summary>
/// Each action has a running, cancelling and complete state in groups of three after None.
/// </summary>
public enum Operation_Process
{
  None,//正常数据
  UPGRADE,//正在升级
  UPGRADE_CANCEL,//正在升级取消中
  UPGRADE_COMPLETE,//升级完成
  BUILD,//正在建造
  BUILD_CANCEL,//正在建造取消
  BUILD_COMPLETE,//建造完成
  DESTORY,//正在拆除
  DESTORY_CANCEL,//正在拆除取消
  DESTORY_COMPLETE,//拆除完成
}
/** 队列类型 */
public enum PROCESS_TYPE  {
	/** 升级队列 */
	PROCESS_TYPE_UpgradeBuilding = 1,
	/** 军队队列 */
	PROCESS_TYPE_Army_Training = 2,
	/** 陷阱队列 */
	PROCESS_TYPE_Trap_Building = 3,
	/** 治疗队列 */
	PROCESS_TYPE_Hospital = 4,
	/** 行军出发队列 */
	PROCESS_TYPE_World_Go = 5,
	/** 行军旅程返回队列 */
	PROCESS_TYPE_World_Back = 6,
	/** 集结等待队列 */
	PROCESS_TYPE_Rally_Wait = 7,
	/** 科技研究队列 */
	PROCESS_TYPE_Science = 8,
	/** 装备打造队列 */
	PROCESS_TYPE_Equip = 9,
	/** 洞穴队列 */
	PROCESS_TYPE_Shelter = 10,
	/** VIP建筑队列 */
	PROCESS_TYPE_Vip_Queue = 11,
	/** 炼金队列 */
	PROCESS_TYPE_Alchemy = 12,
	/** 英雄升级队列 */
	PROCESS_TYPE_Military_Rank = 13,
	/** 英雄品质队列 */
	PROCESS_TYPE_Hero_Quality = 14,
	/** 陷阱修复队列 */
	PROCESS_TYPE_Trap_Repair = 15,
	/** 城墙修复队列 */
	PROCESS_TYPE_Wall_Repair = 16,
	/** 日常任务队列 */
	PROCESS_TYPE_DAILY_QUEST = 17,
	/** 联盟日常任务队列 */
	PROCESS_TYPE_DAILY_ALLIANCE_QUEST = 18,
	PROCESS_TYPE_Max = 19,
}
/// <summary>
/// Value 5 is deliberately unassigned.
/// </summary>
public enum PROCESS_TYPE_UI
{
    /**
     * 城市队列
     */
    PROCESS_Type_CityProcess = 0,

    /**
     * 升级面板
     */
    PROCESS_Type_UpPanelBuilding = 1,

    /**
     * 兵种面板
     */
    PROCESS_Type_TrainSolider = 2,

    /**
     * 加速按钮
     */
    PROCESS_Type_SpeedUp = 3,

    /**
     * 医院
     */
    PROCESS_Type_Hospital = 4,

    /**
     * 研究面板0
     */
    PROCESS_Type_UpSciencePanelType0 = 6,

    /**
     * 研究面板1
     */
    PROCESS_Type_UpSciencePanelType1 = 7,


    /**
     * 通用
     */
    PROCESS_Type_Common = 8,


    /**
     * 英雄升级
     */
    PROCESS_Type_UpHeroRank = 9,

    /**
     * 英雄升品
     */
    PROCESS_Type_UpHeroQuality = 10,
}

/// <summary>
/// The value is the scale divisor: a raw 10000 means 1x for AddValue, 100 for AddPercent, and 1
/// (that is, 10000 ÷ 10000) for AddPercentPercent.
/// </summary>
public enum ProductBuffType
{
    /** 加完直接作为值的乘10000倍处理 */
    Type_AddValue = 1,
    /** 加完作为百分比*100 */
    Type_AddPercent = 100,
    /** 加完作为百分比 */
    Type_AddPercentPercent = 10000,
}
public delegate void ProgressHandler();
/// <summary>
/// CANCEL updates only the one queue named, not all queues.
/// </summary>
public enum QuePushState
{
    UPDATE = 0,     //更新某个状态
    NEWQUEUE = 1,   //插入新队列
    CANCEL = 2,     //取消状态下只更新某个队列
    FINISH = 3,     //完成状态
}

/** 播放游戏中声音的方法 */
public delegate void RPGAudioPlay(Vector3 pos, string audioName);
public delegate void RPGBattleFinish();
/** rpg常量配置文件的参数类型 */
public delegate string RPGConstantConfigParam(string key);
public delegate void RPGGameobjectCallBack(GameObject p_gameObj);
/** 特殊伤害类型 */
public delegate void RPGHurtMessage(SKILL_HURT_TYPE type, float hurt, Vector3 position, int p_camp);

/** 震动 */
public delegate void RPGShake(int shakeValue);
/** 触发怪物刷出 */
public delegate void RPGTriggerMonsters(int showID, int campID = 1);
