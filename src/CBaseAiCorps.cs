/*
 * Drives one corps of soldier figures in a battle. InitAICorps copies stats from
 * SoldierClientData, creates the root transform and starts a load through
 * GlobalRPG.LoadResCallBack. Its callback LoadZhenxingFinished attaches the formation prefab and
 * requests the soldier model, and LoadSoldierFinished clones that model into each formation slot
 * and sets haved_InitSolder. After StartAIAttack, OnFrame advances a state machine on
 * Enum_SoliderAcion by Time.deltaTime: Idle searches for a target, Run moves toward it, Attack
 * falls back to Idle once the target dies, and BattleFail and WinChase move the corps along x.
 * Losses arrive through RemoveShowSoldierNum, and reaching zero marks the corps CROPS_Die, which
 * SetAllSoliderAction then refuses to change and only InitAICorps resets.
 */
using System;
using UnityEngine;

public class CBaseAiCorps
{
	public int m_corpID;

	public int m_corpMaxNum;

	/// <summary>
	/// Sized soliderCnt at construction, so numMax_Solider must not exceed soliderCnt; slot i holds
	/// figure i.
	/// </summary>
	public CSoldierAnimation[] m_soldierAnimations = new CSoldierAnimation[CBaseAiCorpsManage.soliderCnt];

	/// <summary>
	/// Optional hero; when non-null it gets the same actions as the figures and is sent Die once no
	/// figure remains.
	/// </summary>
	public CorpsHero m_corpsHero = null;

	public bool m_remove = false;

	public SoldierClientData m_soldierInfo;

	public Color colorBlue = new Color(0.40392157f, 0.5019608f, 0.9647059f);

	public Color colorRed = new Color(0.9647059f, 0.40392157f, 0.5019608f);

	/// <summary>
	/// Preferred target type IDs, read only for entries 0 through m_maxTargetTypeIndex, so it may
	/// stay null while that index is -1.
	/// </summary>
	private int[] m_targetCorpTypeIDS;

	public Transform m_transform;

	/// <summary>
	/// Current target corps; cleared when it is found dead while running.
	/// </summary>
	public CBaseAiCorps corps_Target = null;

	/// <summary>
	/// Unit direction toward the target, set on targeting and on every Run frame for moving types.
	/// </summary>
	public Vector3 moveDir;

	/// <summary>
	/// Camp 0 faces +90 yaw and chases along +x; any other camp faces -90 and chases along -x.
	/// </summary>
	public int m_camp = 0;

	/// <summary>
	/// Seconds spent in WinChase; SetAllSoliderAction(WinChase) zeroes it and OnFrame switches to
	/// BattleWin after 1.5.
	/// </summary>
	public float m_waitTimeDestory;

	public int corpType;

	/// <summary>
	/// Always p_initPosition, even when transSpec placed the corps elsewhere, so ResetCorpsPosition
	/// returns here.
	/// </summary>
	public Vector3 pos_init;

	/// <summary>
	/// One formation slot transform per figure, filled by LoadZhenxingFinished.
	/// </summary>
	public Transform[] m_zhenXingTransform;

	public int m_waitRemoveSoldierNum;

	public bool aiAttacking = false;

	/// <summary>
	/// Start delay counted down by OnFrame before any search; only StartAIAttack sets it again.
	/// </summary>
	private float m_aiSearchCd = 0.8f;

	/// <summary>
	/// Planar distance below which Run switches to Attack, taken from legion_range.
	/// </summary>
	public float m_attack_range = 2f;

	public float m_attackSoldier_range = 5f;

	/// <summary>
	/// Time until the next nearest-target search once the preferred list is used up; starting at 0
	/// makes the first search immediate, then every 1 second.
	/// </summary>
	private float m_searchTargetCd = 0f;

	public float moveSpeed = 1f;

	public float m_attackSoliderSpeed = 1f;

	public int pos_priority = 1;

	/// <summary>
	/// Figures shown at start; numCur_Solider is the live count, lowered by RemoveShowSoldierNum
	/// and clamped at 0.
	/// </summary>
	public int numMax_Solider;

	/// <summary>
	/// Last valid index into m_targetCorpTypeIDS; -1 means no preferred types.
	/// </summary>
	private int m_maxTargetTypeIndex = -1;

	public int numCur_Solider;

	/// <summary>
	/// Set only at the end of LoadSoldierFinished; gates the OnFrame AI and SearchEnemySoldier.
	/// </summary>
	public bool haved_InitSolder = false;

	/// <summary>
	/// Rampart disappearance countdown; InitAICorps sets 0 or 0.6, and OnFrame counts it down only
	/// while it is positive.
	/// </summary>
	public float m_corpDestoryTime = -1f;

	private SOLDIER_ACTION _action;

	/// <summary>
	/// Next preferred type to try; it advances by one on each Idle frame that misses.
	/// </summary>
	private int m_searchTargetTypeIndex = 0;

	/// <summary>
	/// The setter only stores the value, plus an error-level log of corp and hero IDs when it is
	/// set to SOLDIER_ACTION_Die with a hero present.
	/// </summary>
	public SOLDIER_ACTION Enum_SoliderAcion
	{
		get
		{
			return this._action;
		}
		set
		{
			this._action = value;
			if (this._action == SOLDIER_ACTION.SOLDIER_ACTION_Die && this.m_corpsHero != null)
			{
				UnityEngine.Debug.LogErrorFormat("corp : {0}, hero : {1} Die", new object[]
				{
					this.m_corpID,
					this.m_corpsHero.characterData.id
				});
			}
		}
	}

	public int TargetSearchIndex
	{
		get;
		set;
	}

	/// <summary>
	/// Re-arms a 0.5 second delay before the first target search.
	/// </summary>
	public void StartAIAttack()
	{
		this.aiAttacking = true;
		this.m_aiSearchCd = 0.5f;
	}

	public void CloseAIAttack()
	{
		this.aiAttacking = false;
	}

	/// <summary>
	/// Planar distance on x and z; height is ignored.
	/// </summary>
	public float DistanceOfCorps(CBaseAiCorps aiCorps1, CBaseAiCorps aiCorps2)
	{
		float dx = aiCorps1.m_transform.position.x - aiCorps2.m_transform.position.x;
		float dz = aiCorps1.m_transform.position.z - aiCorps2.m_transform.position.z;
		return Mathf.Sqrt(dx * dx + dz * dz);
	}

	/// <summary>
	/// Squared x gap plus one hundredth of the squared z gap, with no root, so depth gaps weigh
	/// less: dx 3 and dz 10 give 9 + 1 = 10.
	/// </summary>
	public float PowerDistanceOfTrans(Transform trans1, Transform trans2)
	{
		float dx = trans1.position.x - trans2.position.x;
		float dz = trans1.position.z - trans2.position.z;
		return dx * dx + dz * dz * 0.01f;
	}

	/// <summary>
	/// Lowers the live figure count without playing figure deaths; figures of types 5..7 are
	/// removed only when forceRemove is set. The hero is sent Die once no figure remains.
	/// </summary>
	public void RemoveShowSoldierNum(int p_soldierShowNum = 1, bool forceRemove = false)
	{
		this.numCur_Solider -= p_soldierShowNum;
		// At zero the count is clamped, and the end-of-corps work runs only the first time because
		// of the CROPS_Die guard; a rampart breaks the wall instead of removing figures.
		if (this.numCur_Solider <= 0)
		{
			this.numCur_Solider = 0;
			if (this.Enum_SoliderAcion != SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die)
			{
				if (this.corpType == (int)CORP_TYPE.CORP_TYPE_RAMPART)
				{
					CBaseAiCorpsManage.BrokenCityWall();
				}
				else if (forceRemove && this.corpType >= (int)CORP_TYPE.CORP_TYPE_ANTI_INFTRY && this.corpType <= (int)CORP_TYPE.CORP_TYPE_ANTI_RANGED)
				{
					for (int i = 0; i < this.numMax_Solider; i++)
					{
						if (this.m_soldierAnimations[i] != null)
						{
							this.m_soldierAnimations[i].m_remove = true;
							this.m_soldierAnimations[i].OnRemove();
						}
					}
				}
			}
			this.Enum_SoliderAcion = SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die;
			this.aiAttacking = false;
		}
		// This runs on every call while the count is zero, so the hero can be sent Die more than
		// once.
		if (this.m_corpsHero != null && this.numCur_Solider <= 0)
		{
			this.m_corpsHero.ChangeAction(SOLDIER_ACTION.SOLDIER_ACTION_Die);
		}
	}

	/// <summary>
	/// A call with one int argument binds here, because C# prefers the overload that needs no
	/// default arguments. This version plays deaths: the first p_soldierShowNum live figures in
	/// slot order get SetAnimationDie. For example, 2 deaths with slot 0 dead and slots 1 and 2
	/// alive kill slots 1 and 2.
	/// </summary>
	public void RemoveShowSoldierNum(int p_soldierShowNum)
	{
		this.numCur_Solider -= p_soldierShowNum;
		for (int i = 0; i < this.numMax_Solider && p_soldierShowNum > 0; i++)
		{
			if (this.m_soldierAnimations[i] != null && this.m_soldierAnimations[i].m_animationAction != SOLDIER_ACTION.SOLDIER_ACTION_Die)
			{
				this.m_soldierAnimations[i].SetAnimationDie();
				p_soldierShowNum--;
			}
			if (p_soldierShowNum < 1)
			{
				break;
			}
		}
		// At zero the same one-time end work runs, but anti-type figures are removed without
		// needing a flag.
		if (this.numCur_Solider <= 0)
		{
			this.numCur_Solider = 0;
			if (this.Enum_SoliderAcion != SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die)
			{
				if (this.corpType == (int)CORP_TYPE.CORP_TYPE_RAMPART)
				{
					CBaseAiCorpsManage.BrokenCityWall();
				}
				else if (this.corpType >= (int)CORP_TYPE.CORP_TYPE_ANTI_INFTRY && this.corpType <= (int)CORP_TYPE.CORP_TYPE_ANTI_RANGED)
				{
					for (int j = 0; j < this.numMax_Solider; j++)
					{
						if (this.m_soldierAnimations[j] != null)
						{
							this.m_soldierAnimations[j].m_remove = true;
							this.m_soldierAnimations[j].OnRemove();
						}
					}
				}
			}
			this.Enum_SoliderAcion = SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die;
			this.aiAttacking = false;
		}
		if (this.m_corpsHero != null && this.numCur_Solider <= 0)
		{
			this.m_corpsHero.ChangeAction(SOLDIER_ACTION.SOLDIER_ACTION_Die);
		}
	}

	/// <summary>
	/// Picks a live figure of this corps for an attacker. It returns null, without other effects,
	/// while the corps is dead or its figures are not loaded. With a null figure, a negative index
	/// counts as 0.
	/// </summary>
	public CSoldierAnimation SearchEnemySoldier(int p_currentIndex, CSoldierAnimation p_soldierTrans = null)
	{
		if (this.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die || !this.haved_InitSolder)
		{
			return null;
		}
		if (p_soldierTrans == null && p_currentIndex < 0)
		{
			p_currentIndex = 0;
		}
		if (p_currentIndex >= 0)
		{
			// The index is mirrored within its row of three before a wrapping scan. Index 3
			// becomes 5, 5 becomes 3, and 4 stays; with 8 figures, index 6 becomes 8 and the
			// modulo starts the scan at slot 0.
			int slot = p_currentIndex % 3;
			if (slot == 0)
			{
				p_currentIndex += 2;
			}
			else if (slot == 2)
			{
				p_currentIndex -= 2;
			}
			for (int i = 0; i < this.numMax_Solider; i++)
			{
				if (this.m_soldierAnimations[(i + p_currentIndex) % this.numMax_Solider] != null && this.m_soldierAnimations[(i + p_currentIndex) % this.numMax_Solider].m_animationAction != SOLDIER_ACTION.SOLDIER_ACTION_Die)
				{
					return this.m_soldierAnimations[(i + p_currentIndex) % this.numMax_Solider];
				}
			}
		}
		else
		{
			float nearest = float.MaxValue;
			float distance = 0f;
			CSoldierAnimation result = null;
			for (int j = 0; j < this.numMax_Solider; j++)
			{
				if (this.m_soldierAnimations[j] != null && this.m_soldierAnimations[j].m_animationAction != SOLDIER_ACTION.SOLDIER_ACTION_Die && this.m_soldierAnimations[j].m_soldierTrans != null && p_soldierTrans.m_soldierTrans != null)
				{
					distance = this.PowerDistanceOfTrans(this.m_soldierAnimations[j].m_soldierTrans, p_soldierTrans.m_soldierTrans);
					if (distance < nearest)
					{
						result = this.m_soldierAnimations[j];
						nearest = distance;
					}
				}
			}
			if (result != null)
			{
				return result;
			}
		}
		// Reaching this point means no live figure was found, so the corps is declared dead: a
		// rampart breaks the wall and the hero is told to die.
		if (this.corpType == (int)CORP_TYPE.CORP_TYPE_RAMPART)
		{
			Debugger.LogError("333");
			CBaseAiCorpsManage.BrokenCityWall();
		}
		this.Enum_SoliderAcion = SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die;
		if (this.m_corpsHero != null)
		{
			this.m_corpsHero.ChangeAction(SOLDIER_ACTION.SOLDIER_ACTION_Die);
		}
		return null;
	}

	/// <summary>
	/// Clears slots up to m_corpMaxNum rather than numMax_Solider, flagging each figure m_remove
	/// before dropping it. Destroying the root GameObject in Unity also destroys its children, such
	/// as the attached formation prefab.
	/// </summary>
	public void OnRemove()
	{
		for (int i = 0; i < this.m_corpMaxNum; i++)
		{
			if (this.m_soldierAnimations[i] != null)
			{
				this.m_soldierAnimations[i].m_remove = true;
				this.m_soldierAnimations[i] = null;
			}
		}
		if (this.m_transform != null)
		{
			UnityEngine.Object.Destroy(this.m_transform.gameObject);
			this.m_transform = null;
		}
	}

	public void AddWaitRemoveSoldier(int p_sildierNum)
	{
		this.m_waitRemoveSoldierNum += p_sildierNum;
	}

	/// <summary>
	/// A null target only clears corps_Target and leaves the state alone. Otherwise it aims
	/// moveDir, height included, hands the target to every figure and the hero, and switches all to
	/// Run. SetAttackCorps is called on every slot below numMax_Solider, so the figures from
	/// LoadSoldierFinished must exist.
	/// </summary>
	public void SetTargetCorps(CBaseAiCorps p_baseAICorps)
	{
		this.corps_Target = p_baseAICorps;
		if (this.corps_Target != null)
		{
			this.moveDir = (this.corps_Target.m_transform.position - this.m_transform.position).normalized;
			for (int i = 0; i < this.numMax_Solider; i++)
			{
				this.m_soldierAnimations[i].SetAttackCorps(this.corps_Target, this);
			}
			if (this.m_corpsHero != null)
			{
				this.m_corpsHero.SetAttackCorps(this.corps_Target);
			}
			this.SetAllSoliderAction(SOLDIER_ACTION.SOLDIER_ACTION_Run);
		}
	}

	/// <summary>
	/// Ignored once the corps is CROPS_Die. Otherwise it stores the state and forwards it to each
	/// non-null figure and the hero. BattleFail is also logged with corp and hero IDs, and WinChase
	/// restarts m_waitTimeDestory for OnFrame.
	/// </summary>
	public void SetAllSoliderAction(SOLDIER_ACTION p_action)
	{
		if (this.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die)
		{
			return;
		}
		if (p_action == SOLDIER_ACTION.SOLDIER_ACTION_BattleFail)
		{
			UnityEngine.Debug.LogError(this.m_corpID);
			if (this.m_corpsHero != null)
			{
				UnityEngine.Debug.LogError(this.m_corpsHero.characterData.id);
			}
		}
		this.Enum_SoliderAcion = p_action;
		for (int i = 0; i < this.numMax_Solider; i++)
		{
			if (this.m_soldierAnimations[i] != null)
			{
				this.m_soldierAnimations[i].ChangeAction(this.Enum_SoliderAcion);
			}
		}
		if (this.m_corpsHero != null)
		{
			this.m_corpsHero.ChangeAction(this.Enum_SoliderAcion);
		}
		if (p_action == SOLDIER_ACTION.SOLDIER_ACTION_WinChase)
		{
			this.m_waitTimeDestory = 0f;
		}
	}

	/// <summary>
	/// Leaves Enum_SoliderAcion untouched; it only forwards the flag to each figure's
	/// SetAttackWaitState.
	/// </summary>
	public void SetAllSoliderActionIdle(bool p_action)
	{
		for (int i = 0; i < this.numMax_Solider; i++)
		{
			if (this.m_soldierAnimations[i] != null)
			{
				this.m_soldierAnimations[i].SetAttackWaitState(p_action);
			}
		}
	}

	/// <summary>
	/// Must run before the corps is used. It links p_corp.m_Corp back here so CorpsCount.Die can
	/// remove figures, copies ranges, speeds and priority from p_soldierInfo, and resets the state
	/// to Idle and the type search to the start. Figures appear only later, through the load
	/// callbacks.
	/// </summary>
	public void InitAICorps(CorpsCount p_corp, int p_campID, Vector3 p_initPosition, int p_baseShowCorpsNum, SoldierClientData p_soldierInfo, int p_corpMaxNum, Transform transSpec = null)
	{
		this.m_corpsHero = null;
		this.m_corpMaxNum = p_corpMaxNum;
		this.pos_init = p_initPosition;
		this.m_transform = new GameObject("Corp").transform;
		if (transSpec == null)
		{
			this.m_transform.position = p_initPosition;
		}
		else
		{
			this.m_transform.position = transSpec.position;
		}
		p_corp.m_Corp = this;
		this.m_corpID = p_corp.m_armyTypeID;
		this.m_soldierInfo = p_soldierInfo;
		this.m_camp = p_campID;
		this.corpType = this.m_soldierInfo.type;
		this.m_attack_range = p_soldierInfo.legion_range;
		this.m_attackSoldier_range = p_soldierInfo.unit_range;
		this.moveSpeed = p_soldierInfo.legion_speed;
		this.m_attackSoliderSpeed = p_soldierInfo.unit_speed;
		this.pos_priority = p_soldierInfo.posPriority;
		// Both counts start at p_baseShowCorpsNum, which must fit the length of
		// m_soldierAnimations.
		this.numCur_Solider = (this.numMax_Solider = p_baseShowCorpsNum);
		this.Enum_SoliderAcion = SOLDIER_ACTION.SOLDIER_ACTION_Idle;
		this.haved_InitSolder = false;
		this.TargetSearchIndex = 0;
		if (this.m_camp == 0)
		{
			this.m_transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		}
		else
		{
			this.m_transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		}
		// With no figures or no loader set, nothing loads and haved_InitSolder stays false, so the
		// OnFrame AI never runs. An empty corpPrefab falls back to Corpzhenxing, and the first
		// argument is 1 here and 0 for soldier models.
		if (this.numMax_Solider > 0 && GlobalRPG.LoadResCallBack != null)
		{
			GlobalRPG.LoadResCallBack(1, string.IsNullOrEmpty(this.m_soldierInfo.corpPrefab) ? "Corpzhenxing" : this.m_soldierInfo.corpPrefab, new RPGGameobjectCallBack(this.LoadZhenxingFinished));
		}
		this.m_searchTargetTypeIndex = 0;
		this.m_maxTargetTypeIndex = -1;
		// Only a rampart with ifCityWallNeedDisappear gets a positive countdown, which OnFrame
		// turns into a broken wall after 0.6 seconds.
		this.m_corpDestoryTime = 0f;
		if (CBaseAiCorpsManage.ifCityWallNeedDisappear && this.corpType == (int)CORP_TYPE.CORP_TYPE_RAMPART)
		{
			Debugger.LogError("ifCityWallNeedDisappear");
			this.m_corpDestoryTime = 0.6f;
		}
	}

	/// <summary>
	/// The Idle change is skipped if the corps is already CROPS_Die, but the position is still
	/// reset.
	/// </summary>
	public void ResetCorpsPosition()
	{
		this.SetAllSoliderAction(SOLDIER_ACTION.SOLDIER_ACTION_Idle);
		this.m_transform.position = this.pos_init;
	}

	/// <summary>
	/// Places the formation prefab at the corps origin and restores its own local scale, which
	/// assigning parent adjusts to keep world scale.
	/// </summary>
	public void LoadZhenxingFinished(GameObject f_gameObj = null)
	{
		Vector3 localScale = f_gameObj.transform.localScale;
		f_gameObj.transform.parent = this.m_transform;
		f_gameObj.transform.localPosition = Vector3.zero;
		f_gameObj.transform.localScale = localScale;
		f_gameObj.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		this.m_zhenXingTransform = new Transform[this.numMax_Solider];
		// GetComponentsInChildren lists the root itself first, so the loop starts at 1 and slot k
		// takes entry k+1; slot 0 gets the first descendant.
		Transform[] componentsInChildren = f_gameObj.transform.GetComponentsInChildren<Transform>();
		for (int i = 1; i <= componentsInChildren.Length; i++)
		{
			if (i > this.numMax_Solider)
			{
				break;
			}
			this.m_zhenXingTransform[i - 1] = componentsInChildren[i];
		}
		if (GlobalRPG.LoadResCallBack != null)
		{
			// IDs whose tenth is at least 5, such as 60, load the model name unchanged, and ID 90
			// loads only while defend_Wall is set. Lower IDs add _blue when the camp equals the
			// local role type and _red otherwise, so model "x" in the other camp loads "x_red".
			if (this.m_corpID * 0.1f >= 5f)
			{
				if (this.m_corpID == 90)
				{
					if (CBaseAiCorpsManage.defend_Wall)
					{
						GlobalRPG.LoadResCallBack(0, this.m_soldierInfo.model, new RPGGameobjectCallBack(this.LoadSoldierFinished));
					}
				}
				else
				{
					GlobalRPG.LoadResCallBack(0, this.m_soldierInfo.model, new RPGGameobjectCallBack(this.LoadSoldierFinished));
				}
			}
			else if ((int)CBaseAiCorpsManage.GetSelfRoleType() == this.m_camp)
			{
				GlobalRPG.LoadResCallBack(0, this.m_soldierInfo.model + "_blue", new RPGGameobjectCallBack(this.LoadSoldierFinished));
			}
			else
			{
				GlobalRPG.LoadResCallBack(0, this.m_soldierInfo.model + "_red", new RPGGameobjectCallBack(this.LoadSoldierFinished));
			}
		}
	}

	/// <summary>
	/// The loaded object itself becomes figure 0, and each further figure gets an Instantiate copy
	/// bound to its own formation slot. Non-rampart models take the corps rotation first, so the
	/// copies inherit it. Slot 0 always gets a fresh animation from CSoldierAnimationManage, while
	/// later slots reuse one already present.
	/// </summary>
	public void LoadSoldierFinished(GameObject p_gameObj = null)
	{
		Transform transform = p_gameObj.transform.Find("soldier");
		if (this.corpType != (int)CORP_TYPE.CORP_TYPE_RAMPART)
		{
			p_gameObj.transform.rotation = this.m_transform.rotation;
		}
		this.m_soldierAnimations[0] = CSoldierAnimationManage.GetNewSildierAnimation();
		this.m_soldierAnimations[0].InitSoldierAnimation(0, this.m_attackSoldier_range, this.m_attackSoliderSpeed, this.m_camp, this.corpType, this.m_soldierInfo);
		this.m_soldierAnimations[0].SetTransform(this.m_zhenXingTransform[0].transform, p_gameObj.transform);
		for (int i = 1; i < this.numMax_Solider; i++)
		{
			GameObject copy = UnityEngine.Object.Instantiate<GameObject>(p_gameObj);
			if (this.m_soldierAnimations[i] == null)
			{
				this.m_soldierAnimations[i] = CSoldierAnimationManage.GetNewSildierAnimation();
			}
			this.m_soldierAnimations[i].InitSoldierAnimation(i, this.m_attackSoldier_range, this.m_attackSoliderSpeed, this.m_camp, this.corpType, this.m_soldierInfo);
			this.m_soldierAnimations[i].SetTransform(this.m_zhenXingTransform[i].transform, copy.transform);
		}
		// Setting the flag last lets OnFrame and SearchEnemySoldier act only after every figure
		// exists.
		this.SetAllSoliderAction(SOLDIER_ACTION.SOLDIER_ACTION_Idle);
		this.haved_InitSolder = true;
	}

	/// <summary>
	/// The rampart countdown blocks everything else until it expires. After that the AI runs only
	/// when started and loaded. During wall defence, camp 1 corps take part only if they are anti
	/// types or BOWMAN.
	/// </summary>
	public void OnFrame()
	{
		if (this.m_corpDestoryTime > 0f && this.corpType == (int)CORP_TYPE.CORP_TYPE_RAMPART)
		{
			this.m_corpDestoryTime -= Time.deltaTime;
			if (this.m_corpDestoryTime <= 0f)
			{
				this.Enum_SoliderAcion = SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die;
				this.aiAttacking = false;
				Debugger.LogError("111");
				CBaseAiCorpsManage.BrokenCityWall();
				if (this.m_soldierAnimations[0] != null)
				{
					this.m_soldierAnimations[0].SetAnimationDie();
				}
			}
			else
			{
				return;
			}
		}
		if (this.aiAttacking && this.haved_InitSolder && (this.m_camp != 1 || !CBaseAiCorpsManage.defend_Wall || this.corpType >= (int)CORP_TYPE.CORP_TYPE_ANTI_INFTRY || this.corpType == (int)CORP_TYPE.CORP_TYPE_BOWMAN))
		{
			// Each frame of the start delay returns early, so no state is handled until it runs
			// out.
			if (this.m_aiSearchCd > 0f)
			{
				this.m_aiSearchCd -= Time.deltaTime;
				return;
			}
			if (this.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_Idle)
			{
				// One preferred type is tried per Idle frame. A hit targets it without advancing
				// the index, so the same type is tried first next time. When the list is used up,
				// the nearest corps is searched every second, and a null result leaves the corps
				// Idle.
				if (this.m_searchTargetTypeIndex <= this.m_maxTargetTypeIndex)
				{
					CBaseAiCorps target = CBaseAiCorpsManage.SearchSpecialIDTargetAICorps(this, this.m_targetCorpTypeIDS[this.m_searchTargetTypeIndex]);
					if (target != null)
					{
						this.SetTargetCorps(target);
						return;
					}
					this.m_searchTargetTypeIndex++;
					return;
				}
				else
				{
					this.m_searchTargetCd -= Time.deltaTime;
					if (this.m_searchTargetCd < 0f)
					{
						this.SetTargetCorps(CBaseAiCorpsManage.TempSearchNearestTargetAICorps(this));
						this.m_searchTargetCd = 1f;
					}
				}
			}
			else if (this.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_Attack)
			{
				if (this.corps_Target == null || this.corps_Target.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die)
				{
					this.SetAllSoliderAction(SOLDIER_ACTION.SOLDIER_ACTION_Idle);
				}
			}
			else if (this.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_Run)
			{
				if (this.corps_Target == null || this.corps_Target.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die)
				{
					this.corps_Target = null;
					this.SetAllSoliderAction(SOLDIER_ACTION.SOLDIER_ACTION_Idle);
				}
				else
				{
					// Only types below ANTI_INFTRY move, and not camp 1 corps during wall defence.
					// The others stay put but still switch to Attack once a target comes in range.
					if (this.corpType < (int)CORP_TYPE.CORP_TYPE_ANTI_INFTRY && (!CBaseAiCorpsManage.defend_Wall || this.m_camp != 1))
					{
						this.moveDir = (this.corps_Target.m_transform.position - this.m_transform.position).normalized;
						this.m_transform.rotation = Quaternion.Lerp(this.m_transform.rotation, Quaternion.LookRotation(this.moveDir), 3f * Time.deltaTime);
						this.m_transform.Translate(this.moveDir.normalized * this.moveSpeed * Time.deltaTime, Space.World);
					}
					// Range is measured on the plane, and a rampart never enters Attack.
					if (this.DistanceOfCorps(this.corps_Target, this) < this.m_attack_range && this.corpType != (int)CORP_TYPE.CORP_TYPE_RAMPART)
					{
						this.SetAllSoliderAction(SOLDIER_ACTION.SOLDIER_ACTION_Attack);
					}
				}
			}
			else if (this.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_BattleFail)
			{
				// Retreat turns each camp away from its starting heading and moves it along x at
				// double speed.
				if (this.m_camp == 0)
				{
					this.m_transform.rotation = Quaternion.Lerp(this.m_transform.rotation, Quaternion.Euler(0f, -90f, 0f), Time.deltaTime * 3f);
					this.m_transform.Translate(-Vector3.right * this.moveSpeed * 2f * Time.deltaTime, Space.World);
				}
				else
				{
					this.m_transform.rotation = Quaternion.Lerp(this.m_transform.rotation, Quaternion.Euler(0f, 90f, 0f), Time.deltaTime * 3f);
					this.m_transform.Translate(Vector3.right * this.moveSpeed * 2f * Time.deltaTime, Space.World);
				}
			}
			else if (this.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_WinChase)
			{
				// Moving types chase forward at 1.5 times speed and switch to BattleWin after 1.5
				// seconds; the others never advance the timer and stay in WinChase.
				if (this.corpType < (int)CORP_TYPE.CORP_TYPE_ANTI_INFTRY && (!CBaseAiCorpsManage.defend_Wall || this.m_camp != 1))
				{
					if (this.m_camp == 0)
					{
						this.m_transform.rotation = Quaternion.Lerp(this.m_transform.rotation, Quaternion.Euler(0f, 90f, 0f), Time.deltaTime * 3f);
						this.m_transform.Translate(Vector3.right * this.moveSpeed * 1.5f * Time.deltaTime, Space.World);
					}
					else
					{
						this.m_transform.rotation = Quaternion.Lerp(this.m_transform.rotation, Quaternion.Euler(0f, -90f, 0f), Time.deltaTime * 3f);
						this.m_transform.Translate(-Vector3.right * this.moveSpeed * 1.5f * Time.deltaTime, Space.World);
					}
					this.m_waitTimeDestory += Time.deltaTime;
					if (this.m_waitTimeDestory > 1.5f)
					{
						this.SetAllSoliderAction(SOLDIER_ACTION.SOLDIER_ACTION_BattleWin);
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Keeps the caller's array by reference, so later changes to it are seen. p_maxTargetIndex is
	/// the last entry read, and -1 means none. m_searchTargetTypeIndex is reset only in
	/// InitAICorps.
	/// </summary>
	public void SetTargetCorpTypeIDS(int[] p_targetIDs, int p_maxTargetIndex)
	{
		this.m_targetCorpTypeIDS = p_targetIDs;
		this.m_maxTargetTypeIndex = p_maxTargetIndex;
	}
}
