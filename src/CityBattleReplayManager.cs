using UnityEngine;

/// <summary>
/// Replays a city battle from its fight log: sets the battle's loading and result hooks, then
/// plays the log with CBaseAiCorpsManage.
/// </summary>
public static class CityBattleReplayManager
{
	public static void Replay(fight.FightReplayLog p_log)
	{
		ViewCityBattleResult.LastBattle = p_log;
		// Type 1 is a formation, type 0 a soldier model; both come from Resources Battle/.
		GlobalRPG.LoadResCallBack = delegate(int type, string name, RPGGameobjectCallBack callBack)
		{
			callBack(Object.Instantiate<GameObject>(Resources.Load<GameObject>("Battle/" + name)));
		};
		GlobalRPG.cityBattleFinished = delegate(int camp, int[] loseSoldier)
		{
			ViewCityBattleResult view = UINodeManager.Instance.ShowUINodes<ViewCityBattleResult>(UIMANAGE_MUTEX.CityBattleResult, UIManager.Instance.m_anchorCenter.transform, 5f, 0f, 0f, false);
			view.Init((CORP_ATTACETYPE)camp, loseSoldier);
		};
		CBaseAiCorpsManage.StartCityBattle(p_log);
	}
}
