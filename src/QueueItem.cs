/*
 * Tracks one server-reported queue for the client: InitQueue stores the UserQueue, and the
 * countdown is read from it. OnFrame runs once per list tick to fire onTick, show the end help
 * text once, and remove the upgrade process view when no time is left. CreateProcess adds that
 * view only while time remains.
 */
using response;


public class QueueItem
{
    public UserQueue m_userQueue;
    public int m_qID;
    public int m_startTime;
    public float m_initIntervalTime;  //初使时间
    float _lastTime;
    /// <summary>
    /// While startTime is 0 or less the getter returns lastTime; otherwise it returns the seconds
    /// from the server's current time to endTime.
    /// </summary>
    public float m_leftTime
    {
        get
        {
            if (this.m_userQueue.startTime <= 0)
            {
                return m_userQueue.lastTime;                
            }
            else
            {
                return (float)(TimeUtil.ConverIntToDateTime(m_userQueue.endTime) - GlobalData.GetServerDateTime()).TotalSeconds;
            }
        }

        set
        {
            _lastTime = value;
        }
    }
    public float m_totalTime;
    public OnQueTick onTick;

    /// <summary>
    /// Set when the queue already had no time at InitQueue, so the end text is not shown for a
    /// queue that was finished on arrival.
    /// </summary>
    bool isEndByInit = false;

    bool isEnd = false;
    public void InitQueue(UserQueue p_userQueue)
    {
        m_userQueue = p_userQueue;
        m_qID = m_userQueue.qid;
        m_leftTime = p_userQueue.lastTime;
        m_totalTime = p_userQueue.endTime - p_userQueue.startTime;

        isEnd = false;
        isEndByInit = m_leftTime <= 0 ? true : false;
        // endTime is replaced by finishTime only after m_totalTime and isEndByInit were taken from
        // the old value; from here on the getter counts down to finishTime.
        m_userQueue.endTime = m_userQueue.finishTime;

        // A cancelled or finished queue is zeroed, so the getter returns 0 through lastTime, and
        // isEnd blocks the end text.
        if (p_userQueue.pushState == (int)QuePushState.CANCEL ||
            p_userQueue.pushState == (int)QuePushState.FINISH)
        {
            m_leftTime = 0;
            m_totalTime = 0;
            m_userQueue.startTime = 0;
            m_userQueue.lastTime = 0;
            m_userQueue.endTime = 0;
            m_userQueue.finishTime = 0;

            isEnd = true;            
        }
        RemoveProcess();
    }

    public void CreateProcess(PROCESS_TYPE_UI p_type_ui, LoadComponentHandler loadComponentCallBack)
    {
        if (m_leftTime > 0)
        {
            UpgradeProcessManageView.GetNewUpgradeProcess(this, p_type_ui, loadComponentCallBack);
        }
    }

    public UserQueue UserQueue
    {
        get
        {
            return m_userQueue;
        }
    }

    public void OnFrame(float p_timeInterval)
    {
        // The first tick after InitQueue counts only the time since setup: with 0.3 s pending at
        // setup and a 1.0 s tick, 0.7 is subtracted.
        if (m_initIntervalTime > 0)
        {
            m_leftTime -= p_timeInterval - m_initIntervalTime;
            m_initIntervalTime = 0;
        }
        else
        {
            m_leftTime -= p_timeInterval;
        }

        if (onTick != null)
        {
            onTick();
        }

        
        if (m_leftTime <= 0 && !isEnd && !isEndByInit)
        {
            isEnd = true;
            if (m_userQueue != null)
            {
                if (!string.IsNullOrEmpty(m_userQueue.endHelpInfo))
                {
					if(UIManager.Instance){
						UIManager.Instance.AddHudText_NetCamera(m_userQueue.endHelpInfo);
					}
                }
            }
        }

        RemoveProcess();
        if (m_userQueue != null &&
            m_userQueue.type == (int)PROCESS_TYPE.PROCESS_TYPE_Alchemy &&
            m_leftTime > 0)
        {
            CUserWallManage.HealthTime();

        }
    }

    public void RemoveProcess()
    {
        if (m_leftTime <= 0 && m_userQueue != null)
        {
            UpgradeProcessManageView.RemoveUpgradeProcess(this.m_userQueue.qid);
        }
    }
    public void ClearQueue()
    {
        m_leftTime = 0;
        if (m_userQueue != null)
        {
            // Zeroed as InitQueue does for a cancelled queue, so m_leftTime reads 0.
            m_userQueue.startTime = 0;
            m_userQueue.lastTime = 0;
            UpgradeProcessManageView.RemoveUpgradeProcess(this.m_userQueue.qid);
        }
    }
}
