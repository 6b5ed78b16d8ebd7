/*
 * Holds every client queue in a static SSList pool and keeps it in step with the server. Login and
 * QUEUE_INFO replies pass through UpdateUserQue and UpdateAddQueue, which re-initialize the item
 * with the same qid or pop a new one. OnFrame batches frame time into ticks of at least one second
 * and hands each tick to every busy item. The lookups walk the busy list, and most skip items with
 * no time left, while the Send methods build requests keyed by qid.
 */
using System;
using System.Collections.Generic;
using common;
using request;
using response;
using Network;
using DG.Tweening;
using UnityEngine;


public class QueueListManage
{
    /// <summary>
    /// Frame time accumulated since the last tick; new items copy it so that their first tick skips
    /// time from before they existed.
    /// </summary>
    public static float m_intervalTime = 0;      //总的时间间隔
    public static SSList.SList<QueueItem> m_queueListPool = new SSList.SList<QueueItem>();

    public static System.Action QueueChangeCallBack = null;

    static OnReceiveServerMsgHandler m_msgHandler;

    #region 添加新队列
    private static void InsertNewQueue(UserQueue p_userQueue)
    {
        QueueItem tmpNewQueue = PopQueueItem();
		tmpNewQueue.m_initIntervalTime = m_intervalTime;
        tmpNewQueue.InitQueue(p_userQueue);
    }
    #endregion

    #region 更新队列
    /// <summary>
    /// Updates the first busy item with a matching qid, or adds one, then always runs
    /// QueueChangeCallBack. Setting m_initIntervalTime after InitQueue has the same effect as
    /// setting it before, since InitQueue does not touch it.
    /// </summary>
    public static void UpdateAddQueue(UserQueue p_userQueue)
    {

        if(p_userQueue.type == (int)PROCESS_TYPE.PROCESS_TYPE_Hospital)
        {
            Debug.LogError(string.Format("startTime  {0}    EndTime:{1}  now:{2} lastTime:{3}", p_userQueue.startTime, p_userQueue.endTime, GlobalData.GetServerTimeSecond(), p_userQueue.lastTime));
        }
        bool tmpResult = false;
        SSList.ListSeek<QueueItem> tmpSeek = m_queueListPool.GetGlobalBusyListSeek();
        SSList.Element<QueueItem> tmpElement = tmpSeek.GetNextElement();
        while (tmpElement != null)
        {
            if (tmpElement.baseElement.m_qID == p_userQueue.qid)
            {
                tmpElement.baseElement.InitQueue(p_userQueue);
				tmpElement.baseElement.m_initIntervalTime = m_intervalTime;
				tmpResult = true;
                break;
            }

            tmpElement = tmpSeek.GetNextElement();

        }

        if (!tmpResult)
        {
            InsertNewQueue(p_userQueue);
        }
        if (QueueChangeCallBack != null)
        {
            QueueChangeCallBack();
        }
    }
    #endregion

    #region 按id查询
    /// <summary>
    /// Returns the first item with the qid, or null; unlike the type queries it also returns items
    /// with no time left.
    /// </summary>
    public static QueueItem SearchQueueByID(int p_queueID)
    {
        QueueItem tmpResult = null;

        SSList.ListSeek<QueueItem> tmpSeek = m_queueListPool.GetGlobalBusyListSeek();
        SSList.Element<QueueItem> tmpElement = tmpSeek.GetNextElement();
        while (tmpElement != null)
        {
            if (tmpElement.baseElement.m_qID == p_queueID)
            {
                tmpResult = tmpElement.baseElement;
                break;
            }

            tmpElement = tmpSeek.GetNextElement();

        }
        return tmpResult;
    }
    #endregion
  
    #region 按照类型查询
	/// <summary>
	/// Builds a new list on each call, holding items of that type with time remaining; it is empty,
	/// not null, when none match.
	/// </summary>
	public static  List<QueueItem> GetQueueList(PROCESS_TYPE p_process_type)
    {
		List<QueueItem> tmpQueueList = new List<QueueItem> ();

        SSList.ListSeek<QueueItem> tmpSeek = m_queueListPool.GetGlobalBusyListSeek();
        SSList.Element<QueueItem> tmpElement = tmpSeek.GetNextElement();
        while (tmpElement != null)
        {
            if (tmpElement.baseElement.m_userQueue.type == (int)p_process_type
                && tmpElement.baseElement.m_leftTime > 0)
            {
				tmpQueueList.Add (tmpElement.baseElement);
            }
            tmpElement = tmpSeek.GetNextElement();

        }

		return tmpQueueList;
    }
	#endregion

	#region  查询队列信息
	public static List<QueueItem> GetAllQueueList()
	{
		List<QueueItem> tmpQueueList = new List<QueueItem> ();

		SSList.ListSeek<QueueItem> tmpSeek = m_queueListPool.GetGlobalBusyListSeek();
		SSList.Element<QueueItem> tmpElement = tmpSeek.GetNextElement();
		while (tmpElement != null)
		{
			if (tmpElement.baseElement.m_leftTime > 0)
			{
				tmpQueueList.Add (tmpElement.baseElement);
			}
			tmpElement = tmpSeek.GetNextElement();

		}
		return tmpQueueList;
	}
	#endregion
	#region 查询队列信息
	/// <summary>
	/// Returns the first running item of the type in busy-list order, or null.
	/// </summary>
	public static QueueItem GetUniQueueList(PROCESS_TYPE processType)
	{
		SSList.ListSeek<QueueItem> tmpSeek = m_queueListPool.GetGlobalBusyListSeek();
		SSList.Element<QueueItem> tmpElement = tmpSeek.GetNextElement();
		while (tmpElement != null)
		{
			if (tmpElement.baseElement.m_userQueue.type == (int)processType && tmpElement.baseElement.m_leftTime > 0)
			{
				return tmpElement.baseElement;
			}
			tmpElement = tmpSeek.GetNextElement();

		}
		return null;
	}
#endregion

	#region 判断队列是否可用
	/// <summary>
	/// True as soon as one item of that type has no time left; false when every such item is
	/// running or none of that type exists.
	/// </summary>
	public bool CanUseQueueList(int p_processType)
    {
        SSList.ListSeek<QueueItem> tmpSeek = m_queueListPool.GetGlobalBusyListSeek();
        SSList.Element<QueueItem> tmpElement = tmpSeek.GetNextElement();
        while (tmpElement != null)
        {
            if (tmpElement.baseElement.m_userQueue.type == p_processType
                && tmpElement.baseElement.m_leftTime <= 0)
            {
                return true;
            }
            tmpElement = tmpSeek.GetNextElement();
        }
        return false;
    }
    #endregion

    #region 清空所有队列
    /// <summary>
    /// ClearQueue runs on each item before the pool is emptied, so their upgrade process views are
    /// removed; Clear below skips that step.
    /// </summary>
    public void ClearAllQueueList()
    {
        SSList.ListSeek<QueueItem> tmpSeek = m_queueListPool.GetGlobalBusyListSeek();
        SSList.Element<QueueItem> tmpElement = tmpSeek.GetNextElement();
        while (tmpElement != null)
        {
            tmpElement.baseElement.ClearQueue();
            tmpElement = tmpSeek.GetNextElement();
        }
		m_queueListPool.ClearAllBusy();
    }
    #endregion

    #region 线程列表管理
    static QueueItem PopQueueItem()
    {
        SSList.Element<QueueItem> tmpElement = m_queueListPool.Pop();
        return tmpElement.baseElement;
    }
    #endregion 

    /// <summary>
    /// A tick fires when the accumulator reaches 1 s and passes the whole accumulated time, e.g.
    /// frames of 0.4, 0.4 and 0.3 give one tick of 1.1 after the third frame, and then the
    /// accumulator restarts at 0.
    /// </summary>
    public static void OnFrame()
    {
        m_intervalTime += Time.deltaTime;
        if (m_intervalTime >= 1)
        {
            SSList.ListSeek<QueueItem> tmpSeek = m_queueListPool.GetGlobalBusyListSeek();
            SSList.Element<QueueItem> tmpElement = tmpSeek.GetNextElement();
            while (tmpElement != null) 
            {
                tmpElement.baseElement.OnFrame(m_intervalTime);
                tmpElement = tmpSeek.GetNextElement();
            }
            m_intervalTime = 0;
        }
    }

    #region 发送队列ID

    /// <summary>
    /// The qid travels in item.itemId; a null queue is logged and nothing is sent.
    /// </summary>
    public static void SendQueueCancel(response.UserQueue p_userQueue)
    {
        UnityEngine.Debug.Log("SendQueueCancel");
        if (p_userQueue == null)
        {
            UnityEngine.Debug.LogError("QueueCancel is null");
            return;
        }

        ItemReq tmpQueueCancel = new ItemReq();
        tmpQueueCancel.item = new common.ItemSpec();
        tmpQueueCancel.item.itemId = p_userQueue.qid;

        Global.SendData<request.ItemReq>(tmpQueueCancel, (int)TCPGameServerCmds.QUEUE_CANCEL);
    }

    public static void SendQueueSpeedUp(request.BuildingReq req, OnReceiveServerMsgHandler handler)
    {
        Global.SendData<request.BuildingReq>(req, (int)TCPGameServerCmds.QUEUE_SPEEDUP, handler);
    }

    /// <summary>
    /// freeCount counts free speed-up requests awaiting a reply, and while one is pending further
    /// calls return without sending. The reply decrements it, applies the returned queue through
    /// OnReceiveQueueCmd and then runs the optional handler.
    /// </summary>
    public static void SendQueFreeSpeedUp(int qid, OnReceiveServerMsgHandler handler = null)
    {
        request.BuildingReq tmpQueueSpeedUp = new request.BuildingReq();
        tmpQueueSpeedUp.item1 = new common.ItemSpec();
        tmpQueueSpeedUp.item1.itemId = qid;

        if (freeCount > 0)
        {
            return;
        }

        Global.SendData<request.BuildingReq>(tmpQueueSpeedUp, (int)TCPGameServerCmds.FREE_SPEED_UP, (SocketConnectEventArgs e) =>
        {
            freeCount--;
            OnReceiveQueueCmd(e);
            if (handler != null)
            {
                handler(e);
            }
        });
        freeCount ++;
    }

    public static void SendQueueHelp(response.UserQueue p_userQueue)
    {
        UnityEngine.Debug.Log("OnReceiveQueueHelp");
        request.BuildingReq tmpQueueHelp = new request.BuildingReq();
        tmpQueueHelp.item1 = new common.ItemSpec();
        tmpQueueHelp.item1.itemId = p_userQueue.qid;
        tmpQueueHelp.isImmediately = false;

        Global.SendData<request.BuildingReq>(tmpQueueHelp, (int)TCPGameServerCmds.QUEUE_HELP);

    }

    /// <summary>
    /// Shows the alliance help text only when the reply's ErrorCode is 0.
    /// </summary>
    public static void SendQueueAllianceHelp(response.UserQueue p_userQueue)
    {        
        var req = new alliance.AllianceReq();
        req.intParam = p_userQueue.qid;
        Global.SendData<alliance.AllianceReq>(req, TCPGameServerCmds.LM_NEED_HELP, delegate(SocketConnectEventArgs e)
        {            
            if(e.ErrorCode == 0)
            {
                UIManager.Instance.AddHudText(LanguageString.String("alliance_help_012"));
            }
        });
    }

    #endregion

    #region 队列接收
    /// <summary>
    /// The queue is applied locally before it is passed on to PushSdkUtil.
    /// </summary>
    public static void OnReceiveQueueCmd(SocketConnectEventArgs e)
    {
        response.UserQueue userQueue = DataHelper.BytesToObject<response.UserQueue>(e.bytesData, 0, e.bytesSize);
        UpdateUserQue(userQueue);

        PushSdkUtil.pushQueueMessage(TcpServerGameCmds.QUEUE_INFO, userQueue);
    }

    /// <summary>
    /// For a cancelled or finished queue, the completion message is built before UpdateAddQueue
    /// re-initializes the item, because the message reads the stored UserQueue that InitQueue
    /// replaces.
    /// </summary>
    public static void UpdateUserQue(response.UserQueue userQueue)
    {
        if (userQueue == null)
        {
            return;
        }
        if ((userQueue.pushState == (int)QuePushState.CANCEL
            || userQueue.pushState == (int)QuePushState.FINISH))
        {
            AnalysisMessage(userQueue);
            CBuildingManage.ClearBuildingDeleteState(userQueue.itemId);
        }
        
        UpdateAddQueue(userQueue);
    }
    #endregion


    public static void Clear()
    {
        m_queueListPool.ClearAllBusy();
    }

    private static int freeCount = 0;


    /// <summary>
    /// Drops all busy items first, so the login list replaces the client state instead of merging
    /// with it.
    /// </summary>
    public static void LoginReceive(LoginResponse loginResponse)
    {
        Clear();
        List<UserQueue> tmpQueues = loginResponse.queues;
        for (int i = 0; i < tmpQueues.Count; i ++ )
        {
            UserQueue tmpQueue = tmpQueues[i];

            UpdateAddQueue(tmpQueue);
        }
    }

    #region 受伤士兵治疗

    /// <summary>
    /// The reply reaches handler only when one is given.
    /// </summary>
    public static void SendTreatSolider(ArmyListReq treatLst, OnReceiveServerMsgHandler handler)
    {
        Global.SendData<ArmyListReq>(treatLst, (int)TCPGameServerCmds.ARMY_TREAT, (SocketConnectEventArgs e) =>
        {
            if (handler != null)
            {
                handler(e);
            }
        });
    }

    #endregion

    #region 解析信息

    /// <summary>
    /// Continues only for a cancel, or for a queue with lastTime 0 or less. Only training, hospital
    /// and shelter queues produce a message, and it is shown only when ViewMessagePanel.Instance
    /// exists.
    /// </summary>
    static void AnalysisMessage(UserQueue p_userQueue)
	{
	
		if(p_userQueue == null){
			return;
		}

		if(p_userQueue.pushState != (int)QuePushState.CANCEL
			&& p_userQueue.lastTime > 0){
			return;
		}

		// Looked up before UpdateAddQueue replaces this item's UserQueue, so it still holds the
		// previous itemId and amount; null when the qid is new.
		QueueItem tmpUserQue = SearchQueueByID (p_userQueue.qid);

		
		PROCESS_TYPE tmpProcessType = (PROCESS_TYPE)p_userQueue.type;

		string message = string.Empty;
		switch (tmpProcessType) {
		case PROCESS_TYPE.PROCESS_TYPE_UpgradeBuilding:
			break;
		case PROCESS_TYPE.PROCESS_TYPE_Army_Training:
			message = AnalysisTrain(tmpUserQue);
			break;

		case PROCESS_TYPE.PROCESS_TYPE_Trap_Building:
			break;
		case PROCESS_TYPE.PROCESS_TYPE_Hospital:
			message = AnalysisHeal(tmpUserQue);
			break;
		case PROCESS_TYPE.PROCESS_TYPE_World_Go:
			break;
		case PROCESS_TYPE.PROCESS_TYPE_World_Back:
			break;
		case PROCESS_TYPE.PROCESS_TYPE_Rally_Wait:
			break;
		case PROCESS_TYPE.PROCESS_TYPE_Science:
			break;
		case PROCESS_TYPE.PROCESS_TYPE_Equip:
			break;
		case PROCESS_TYPE.PROCESS_TYPE_Shelter:
			message = AnalysisCave(tmpUserQue);
			break;

		case PROCESS_TYPE.PROCESS_TYPE_Vip_Queue:
			break;
		case PROCESS_TYPE.PROCESS_TYPE_Alchemy:
			break;
		case PROCESS_TYPE.PROCESS_TYPE_Max:
			break;

		case PROCESS_TYPE.PROCESS_TYPE_Military_Rank:
			break;

		case PROCESS_TYPE.PROCESS_TYPE_Hero_Quality:
			break;
        case PROCESS_TYPE.PROCESS_TYPE_Trap_Repair:
            break;
        case PROCESS_TYPE.PROCESS_TYPE_Wall_Repair:
            break;
		default:
            break;
		}

		if(string.IsNullOrEmpty(message)){
			return;
		}

		if(ViewMessagePanel.Instance != null){
			ViewMessagePanel.Instance.ShowMessage(message);
		}
	}

	static string AnalysisHeal(QueueItem userQue)
	{
		return ViewMessagePanel.GetMessageType (Message_Type.CureSolider);
	}

	/// <summary>
	/// Fills the training format with the soldier's localized name and count; returns empty when
	/// there is no item or no SoldierClient row, which suppresses the message.
	/// </summary>
	static string AnalysisTrain(QueueItem userQueue)
	{
		if (userQueue == null) {
			return string.Empty;
		}
		int soldierId = userQueue.m_userQueue.itemId;
		int soldierCount = userQueue.m_userQueue.amount;

		string tmpFormatType =  ViewMessagePanel.GetMessageType (Message_Type.TrainSolider);
		SoldierClientData soldier = TableTool.GetTableDataRow<SoldierClientData> (TableType.SoldierClient, soldierId);
		if (soldier == null) {
			return string.Empty;
		}
		return StringUtils.Format (tmpFormatType, LanguageString.String(soldier.name), soldierCount);
	}

	static string AnalysisCave(QueueItem p_userQueue)
	{
        return ViewMessagePanel.GetMessageType(Message_Type.SoldiersCave);
	}

	/// <summary>
	/// The ScienceClient row id is itemId plus level, e.g. itemId 1000 at level 3 reads row 1003;
	/// the level label is the localized YXty_005 string followed by the level.
	/// </summary>
	static string AnalysisScience(QueueItem p_userQueue)
	{
		string tmpFormatType = ViewMessagePanel.GetMessageType (Message_Type.ScienceResearch);
		int scienceId = p_userQueue.m_userQueue.itemId + p_userQueue.m_userQueue.level;
		ScienceClientData science = TableTool.GetTableDataRow<ScienceClientData> (TableType.ScienceClient, scienceId);
		if (science == null) {
			return string.Empty;
		}
		string scienceLevel = StringUtils.Format ("{0}{1}", LanguageString.String ("YXty_005"), p_userQueue.m_userQueue.level);
		return StringUtils.Format (tmpFormatType, scienceLevel, LanguageString.String (science.name));
	}
    #endregion
}
