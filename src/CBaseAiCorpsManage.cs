using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a city battle from its fight log: makes the corps of both sides (attacker camp 0 at
/// x = -10, defender camp 1 at x = +10), starts their AI once every corps has its figures, and at
/// the first clash takes the log's losses off the figures, sends the winners chasing and the losers
/// retreating, and after the chase reports the losses through GlobalRPG.cityBattleFinished.
/// </summary>
public class CBaseAiCorpsManage : MonoBehaviour
{
	public const int soliderCnt = 9;

	/// <summary>
	/// The chase time of CBaseAiCorps.OnFrame before the result is reported.
	/// </summary>
	private const float chaseTime = 1.5f;

	public static bool defend_Wall = false;

	public static bool ifCityWallNeedDisappear = false;

	private static CBaseAiCorpsManage m_instance;

	private static fight.FightReplayLog m_log;

	public static List<CBaseAiCorps> m_corps = new List<CBaseAiCorps>();

	/// <summary>
	/// Figures each corps loses at the clash, by the index of m_corps.
	/// </summary>
	private static List<int> m_dieShares = new List<int>();

	private static int[] m_loseSoldier = new int[2];

	private static bool m_started;

	private static bool m_clashed;

	private static float m_finishTime;

	public static void StartCityBattle(fight.FightReplayLog p_log)
	{
		if (m_instance == null)
		{
			m_instance = new GameObject("CityBattle").AddComponent<CBaseAiCorpsManage>();
		}
		for (int i = 0; i < m_corps.Count; i++)
		{
			m_corps[i].OnRemove();
		}
		m_corps.Clear();
		m_dieShares.Clear();
		defend_Wall = false;
		m_started = false;
		m_clashed = false;
		m_finishTime = -1f;
		m_loseSoldier = new int[2];
		m_log = p_log;
		fight.FightSide[] sides = new fight.FightSide[] { p_log.attacker, p_log.defender };
		for (int s = 0; s < 2; s++)
		{
			if (sides[s] == null)
			{
				continue;
			}
			for (int i = 0; i < sides[s].troops.Count; i++)
			{
				SoldierClientData soldierInfo = TableTool.GetTableDataRow<SoldierClientData>(TableType.SoldierClient, sides[s].troops[i].soldierId);
				if (s == 1 && soldierInfo.type == (int)CORP_TYPE.CORP_TYPE_RAMPART)
				{
					defend_Wall = true;
				}
			}
		}
		for (int s = 0; s < 2; s++)
		{
			if (sides[s] == null)
			{
				continue;
			}
			CorpsHeroInfo heroes = new CorpsHeroInfo();
			for (int i = 0; i < sides[s].heroIds.Count; i++)
			{
				heroes.AddNewCharacterInfo(new CharacterData(TableTool.GetTableDataRow<RpgHeroData>(TableType.RpgHeroClientData, sides[s].heroIds[i])));
			}
			for (int i = 0; i < sides[s].troops.Count; i++)
			{
				fight.FightTroop troop = sides[s].troops[i];
				SoldierClientData soldierInfo = TableTool.GetTableDataRow<SoldierClientData>(TableType.SoldierClient, troop.soldierId);
				CorpsCount corpsCount = new CorpsCount();
				corpsCount.InitCorpsCount();
				corpsCount.ADDCorpsCount(troop.count, soldierInfo);
				int corpsNum = 0;
				int figures = 0;
				corpsCount.GetCorpsNumCount(ref corpsNum, ref figures);
				corpsCount.ADDieCount(troop.dead);
				corpsCount.CountCorpsResult();
				int die = corpsCount.GetDieSolider();
				for (int k = 0; k < corpsNum; k++)
				{
					CBaseAiCorps corps = new CBaseAiCorps();
					corps.InitAICorps(corpsCount, s, new Vector3(s == 0 ? -10f : 10f, 0f, 3f * k), figures, soldierInfo, soliderCnt);
					if (heroes.HaveCorpsHero())
					{
						corps.m_corpsHero = new CorpsHero(heroes.PopCharacterInfo());
					}
					m_corps.Add(corps);
					// Even split; the first corps takes the remainder.
					m_dieShares.Add(die / corpsNum + (k == 0 ? die % corpsNum : 0));
				}
				m_loseSoldier[s] += (int)corpsCount.m_dieTroopNum;
			}
		}
	}

	private void Update()
	{
		if (m_log == null)
		{
			return;
		}
		if (!m_started && m_corps.TrueForAll(c => c.haved_InitSolder))
		{
			m_started = true;
			for (int i = 0; i < m_corps.Count; i++)
			{
				m_corps[i].StartAIAttack();
			}
		}
		for (int i = 0; i < m_corps.Count; i++)
		{
			m_corps[i].OnFrame();
		}
		if (!m_clashed)
		{
			if (m_corps.Exists(c => c.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_Attack) || !m_corps.Exists(c => c.m_camp == 0) || !m_corps.Exists(c => c.m_camp == 1))
			{
				Clash();
			}
		}
		else if (m_finishTime > 0f)
		{
			m_finishTime -= Time.deltaTime;
			if (m_finishTime <= 0f && GlobalRPG.cityBattleFinished != null)
			{
				GlobalRPG.cityBattleFinished((int)GetSelfRoleType(), m_loseSoldier);
			}
		}
	}

	private static void Clash()
	{
		m_clashed = true;
		for (int i = 0; i < m_corps.Count; i++)
		{
			m_corps[i].RemoveShowSoldierNum(m_dieShares[i]);
		}
		int selfCamp = (int)GetSelfRoleType();
		int winCamp = (m_log.result == fight.FightResult.GLORIOUS_VICTORY) ? selfCamp : (1 - selfCamp);
		for (int i = 0; i < m_corps.Count; i++)
		{
			m_corps[i].SetAllSoliderAction((m_corps[i].m_camp == winCamp) ? SOLDIER_ACTION.SOLDIER_ACTION_WinChase : SOLDIER_ACTION.SOLDIER_ACTION_BattleFail);
		}
		m_finishTime = chaseTime;
	}

	public static CORP_ATTACETYPE GetSelfRoleType()
	{
		if (m_log != null && m_log.attacker != null && m_log.attacker.userId == GlobalRPG.m_userInfo.userID)
		{
			return CORP_ATTACETYPE.CORP_ATTACETYPE_ATTACK;
		}
		return CORP_ATTACETYPE.CORP_ATTACETYPE_DEFEND;
	}

	/// <summary>
	/// The wall is down: the defenders move and fight like any corps.
	/// </summary>
	public static void BrokenCityWall()
	{
		defend_Wall = false;
	}

	/// <summary>
	/// The nearest loaded, living enemy corps of the given id, or null.
	/// </summary>
	public static CBaseAiCorps SearchSpecialIDTargetAICorps(CBaseAiCorps p_self, int p_corpID)
	{
		return SearchNearest(p_self, p_corpID);
	}

	/// <summary>
	/// The nearest loaded, living enemy corps, or null.
	/// </summary>
	public static CBaseAiCorps TempSearchNearestTargetAICorps(CBaseAiCorps p_self)
	{
		return SearchNearest(p_self, -1);
	}

	private static CBaseAiCorps SearchNearest(CBaseAiCorps p_self, int p_corpID)
	{
		CBaseAiCorps result = null;
		float nearest = float.MaxValue;
		for (int i = 0; i < m_corps.Count; i++)
		{
			CBaseAiCorps corps = m_corps[i];
			if (corps.m_camp == p_self.m_camp || !corps.haved_InitSolder || corps.Enum_SoliderAcion == SOLDIER_ACTION.SOLDIER_ACTION_CROPS_Die || (p_corpID >= 0 && corps.m_corpID != p_corpID))
			{
				continue;
			}
			float distance = p_self.DistanceOfCorps(p_self, corps);
			if (distance < nearest)
			{
				nearest = distance;
				result = corps;
			}
		}
		return result;
	}
}
