/// <summary>
/// 任务数据
/// </summary>
public static class QuestDataExtent
{
	/// <summary>
	/// Localizes des, then fills its placeholders from parameters chosen by quest type. Types with
	/// no branch, or with an empty branch, return the localized text without formatting.
	/// </summary>
	public static string Descript(this QuestClientData questClientData)
	{
		string descript = LanguageString.String(questClientData.des);
		if (questClientData.type == 11)								//建筑数量
		{
			// Rounds para1 + para2 - 1 down to a multiple of 100 to get the BuildingDesData id.
			// For example, para1 200101 and para2 5 give 200105 / 100 * 100 = 200100.
			int buildingType = ((questClientData.para1 + questClientData.para2 - 1) / 100)*100;		//200100
			var building = TableTool.GetTableDataRow<BuildingDesData>(TableType.BuildingDesData, buildingType);
			// building is not null-checked, so the table must contain the derived row or this line
			// throws.
			return StringUtils.Format(descript, questClientData.para2, LanguageString.String(building.name));
		}
		else if (questClientData.type == 12)						//建筑等级
		{
			int buildingType = ((questClientData.para1 + questClientData.para2 - 1) / 100)*100;		//200100
			var buildingDes = TableTool.GetTableDataRow<BuildingDesData>(TableType.BuildingDesData, buildingType);
			// The BuildingData row at para1 + para2 - 1 supplies the level shown as "Lv.N".
			var building = TableTool.GetTableDataRow<BuildingData>(TableType.BuildingData, questClientData.para1 + questClientData.para2 - 1);
			string name = StringUtils.Format("Lv.{0}", building.level);
			return StringUtils.Format(descript, LanguageString.String(buildingDes.name), name);
		}
		else if (questClientData.type == 21 || questClientData.type == 22)						//士兵/陷阱
		{
			// Soldiers and traps share the SoldierClient table, keyed by para1.
			SoldierClientData soldier = TableTool.GetTableDataRow<SoldierClientData>(TableType.SoldierClient, questClientData.para1);
			return StringUtils.Format(descript, LanguageString.String(soldier.name), questClientData.para2);
		}
        else if (questClientData.type == 23)						//训练士兵
        {
            return StringUtils.Format(descript, questClientData.para2);
        }
		else if (questClientData.type == 31)						//科技
		{
			// The science row id is para1 + para2, without the minus one used for building rows.
			ScienceClientData science = TableTool.GetTableDataRow<ScienceClientData>(TableType.ScienceClient, questClientData.para1 + questClientData.para2);
			string level = StringUtils.Format("Lv.{0}", science.lv_science);
			return StringUtils.Format(descript, LanguageString.String(science.name), level);
		}
		else if (questClientData.type == 41)						//进度
		{
			BattleConfigData battleConfig = TableTool.GetTableDataRow<BattleConfigData>(TableType.CampaignData, questClientData.para1);

			var areaList = TableTool.GetTableData<CityAreaData>(TableType.CityArea);
			string name = LanguageString.String(battleConfig.name);
			// Each CityArea whose campaign_id matches formats its localized name into the campaign
			// name. If several areas match, each pass formats the result of the previous one.
			for (int i = 0; i < areaList.Count; i++)
			{
				if (areaList[i].campaign_id == battleConfig.id)
				{
					name = StringUtils.Format(name, LanguageString.String(areaList[i].name));
				}
			}

			
			return StringUtils.Format(descript, name);
		}
		else if (questClientData.type == 42)						//探险
		{
			PveLevelClientData pve = TableTool.GetTableDataRow<PveLevelClientData>(TableType.PveLevelClient, questClientData.para1);
			// Only this branch tolerates a missing row; it returns the text without formatting.
			if (pve == null)
			{
				return descript;
			}

			return StringUtils.Format(descript, LanguageString.String(pve.name));
		}
        else if (questClientData.type == 51)						//军团等级
        {
            return StringUtils.Format(descript, questClientData.para2);
        }
        else if (questClientData.type == 52)						//军团帮助
        {
            // para2 comes before para1 here, so the text's {0} receives para2.
            return StringUtils.Format(descript, questClientData.para2, questClientData.para1);
        }
        else if (questClientData.type == 53)						//军团关卡通关次数
        {
            
        }
        else if (questClientData.type == 54)						//退出俱乐部
        {
            
        }
        else if (questClientData.type == 55)						//发言
        {
            
        }
        else if (questClientData.type == 601)						//紫
        {
            
        }
        else if (questClientData.type == 602)						 //紫数量
        {

        }
        else if (questClientData.type == 603)						//金数量
        {
            
        }
        else if (questClientData.type == 604)						// 1个英雄同时穿戴紫装个数
        {
            
        }
        else if (questClientData.type == 605)						//1个英雄同时穿戴金装个数
        {
            
        }
        else if (questClientData.type == 606)						//1个英雄同时穿戴红装个数
        {

        }
        else if (questClientData.type == 607)						//指定英雄穿指定装备
        {
            EquipmentData equip = TableTool.GetTableDataRow<EquipmentData>(TableType.EquipMentData, questClientData.para1);
            return StringUtils.Format(descript, LanguageString.String(equip.name), questClientData.para2);
         }
        else if (questClientData.type == 608)						//一键穿戴装备
        {
            
        }
        else if (questClientData.type == 609)						//装备进阶
        {
            
        }
        else if (questClientData.type == 610)						//翻牌
        {
            return StringUtils.Format(descript, questClientData.para2);
        }
        else if (questClientData.type == 611)						//翻指定牌
        {
            // para1 comes first here, so the text's {0} receives para1.
            return StringUtils.Format(descript, questClientData.para1, questClientData.para2);
        }
        else if (questClientData.type == 612)						//打开宝箱
        {
            return StringUtils.Format(descript, questClientData.para2);
        }
        else if (questClientData.type == 613)						//使用锻造令宝箱
        {
            return StringUtils.Format(descript, questClientData.para1,questClientData.para2);
        }
        else if (questClientData.type == 614)						//使用紫/金宝箱
        {
            
        }
        else if (questClientData.type == 615)						//使用紫宝箱
        {
            return StringUtils.Format(descript, questClientData.para2);
        }
        else if (questClientData.type == 616)						//重铸装备
        {
        }
        else if (questClientData.type == 617)						//合成装备碎片
        {

        }
        else if (questClientData.type == 618)						//洗练装备
        {
            return StringUtils.Format(descript, questClientData.para1, questClientData.para2);
        }
        else if (questClientData.type == 619)						//使用加成道具
        {
        }
        else if (questClientData.type == 620)						//拥有军团币
        {
            
        }
		// Reached by types whose branch is empty and by types with no branch at all.
		return descript;
	}

	public static string MissionTitle(this QuestClientData questClientData)
	{
		string missionTitle = string.Empty;
		// A category outside the six listed gives an empty title.
		switch ((MissionCategory) questClientData.category)
		{
			case MissionCategory.Build:
				missionTitle = LanguageString.String("quest_ui_005");
				break;
			case MissionCategory.War:
				missionTitle = LanguageString.String("quest_ui_006");
				break;
			case MissionCategory.Search:
				missionTitle = LanguageString.String("quest_ui_007");
				break;
			case MissionCategory.Challenge:
				missionTitle = LanguageString.String("quest_ui_008");
				break;
			case MissionCategory.Grow:
				missionTitle = LanguageString.String("quest_ui_009");
				break;
			case MissionCategory.Other:
				missionTitle = LanguageString.String("quest_ui_010");
				break;
			default:
				break;
		}

		return missionTitle;
	}

	/// <summary>
	/// 判断任务进度
	/// </summary>
	public static MissionState GetMissionState(this QuestClientData questClientData)
	{
		// A state already recorded by CMissionManage wins. Only None goes on to the per-type
		// checks.
		var missionState = CMissionManage.GetMissionState(questClientData.id);
		if (missionState != MissionState.None)				//已经监听过
		{
			return missionState;
		}
		// Only building count, building level, soldier and trap training, science and forge types
		// run a check; every other type keeps None.
		switch ((MissionType)questClientData.type)
		{
			case MissionType.BuildCount:
				missionState = GetBuildCount(questClientData);
				break;
			case MissionType.BuildLevel:
				missionState = GetBuildLevel(questClientData);
				break;
			case MissionType.TrainSolider:
				missionState = GetQueue(questClientData, PROCESS_TYPE.PROCESS_TYPE_Army_Training);
				break;
			case MissionType.TrainTrap:
				missionState = GetQueue(questClientData, PROCESS_TYPE.PROCESS_TYPE_Trap_Building);
				break;
			case MissionType.HeroDefend:
				break;
			case MissionType.ScienceSearch:
				missionState = GetQueue(questClientData, PROCESS_TYPE.PROCESS_TYPE_Science);
				break;
			case MissionType.Campaign:
				break;
			case MissionType.Adventure:
				break;
			case MissionType.HeroCount:
				break;
			case MissionType.HeroRankCount:
				break;
			case MissionType.QualityHeroCount:
				break;
			case MissionType.ArenaVictory:
				break;
			case MissionType.Ranking:
				break;
			case MissionType.AttackLord:
				break;
			case MissionType.Scout:
				break;
			case MissionType.Name:
				break;
			case MissionType.GoToMap:
				break;
			case MissionType.JoinAlliance:
				break;
			case MissionType.RandomTransfer:
				break;
			case MissionType.Forge:
				missionState = GetQueue(questClientData, PROCESS_TYPE.PROCESS_TYPE_Equip);
				break;
			case MissionType.AllianceHelpBuild:
				break;
			case MissionType.AllianceHelpSearch:
				break;
			case MissionType.CompleteManor:
				break;
			case MissionType.AttackMonster:
				break;
			case MissionType.KillMonster:
				break;
			case MissionType.Collection:
				break;
			case MissionType.SingleReward:
				break;
			case MissionType.DefendVictory:
				break;
			case MissionType.LordLevel:
				break;
			case MissionType.DefendHeroCount:
				break;
			case MissionType.Output:
				break;
			case MissionType.GoldMetallurgy:
				break;
			case MissionType.SpecifiedTransfer:
				break;
			default:
				break;
		}
		return  missionState;
	}

	/// <summary>
	/// 建筑数量
	/// </summary>
	public static MissionState GetBuildCount(QuestClientData questClientData)
	{
		if (questClientData == null)
		{
			return MissionState.None;
		}

		// This row lookup only confirms that para1 + para2 - 1 exists; its data is not read
		// further.
		var data = TableTool.GetTableDataRow<BuildingData>(TableType.BuildingData, questClientData.para1 + questClientData.para2 - 1);
		if (data == null)
		{
			return MissionState.None;
		}

		// For example, para1 1020001 gives 1020001 / 100 = 10200, and 10200 % 1000 = 200, which is
		// then cast to CObjectType.
		int type = (questClientData.para1/100) % 1000;			//从奇迹的12345转换为200
		int count = CBuildingManage.GetBuildCountByType((CObjectType) type);
		// Having at least para2 buildings of the type gives OnGoing; fewer gives None.
		if (count >= questClientData.para2)
		{
			return MissionState.OnGoing;
		}

		return MissionState.None;
	}

	/// <summary>
	/// 建筑等级
	/// </summary>
	public static MissionState GetBuildLevel(QuestClientData questClientData)
	{
		if (questClientData == null)
		{
			return MissionState.None;
		}

		var data = TableTool.GetTableDataRow<BuildingData>(TableType.BuildingData, questClientData.para1 + questClientData.para2 - 1);
		if (data == null)
		{
			return MissionState.None;
		}

		int type = (questClientData.para1/100) % 1000;			//从奇迹的12345转换为200
		CBuilding building = null;
		// MaxLevelBuildType returns the building through its out parameter, and null means none of
		// that type was found.
		int maxLevel = CheckBuildingUp.MaxLevelBuildType(type, out building);
		if (building == null)
		{
			return MissionState.None;
		}

		BuildingState state = (BuildingState) building.m_userBuilding.state;
		// Only a building that is being upgraded or built gives OnGoing.
		if (state == BuildingState.BuildingState_Upgrade || state == BuildingState.BuildingState_Building)
		{
			return MissionState.OnGoing;
		}

		return MissionState.None;
	}

	public static MissionState GetQueue(QuestClientData questClientData, PROCESS_TYPE process_type)
	{
		var queList = QueueListManage.GetQueueList(process_type);
		// An empty queue list returns None without scanning.
		if (queList.Count <= 0)
		{
			return MissionState.None;
		}

		for (int i = 0; i < queList.Count; i++)
		{
			QueueItem queueItem = queList[i];
			var userQueue = queueItem.UserQueue;
			// Queue items without a user queue are skipped.
			if (userQueue == null)
			{
				continue;
			}

			// Science queues match on para1 alone; every other process type also needs amount to
			// be at least para2.
			if (process_type == PROCESS_TYPE.PROCESS_TYPE_Science)
			{
				if (userQueue.itemId == questClientData.para1)
				{
					return MissionState.OnGoing;
				}
			}
			else
			{
				if (userQueue.itemId == questClientData.para1 && userQueue.amount >= questClientData.para2)
				{
					return MissionState.OnGoing;
				}
			}
		}

		return MissionState.None;
	}
}
