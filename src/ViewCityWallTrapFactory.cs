/*
 * Popup showing the trap count against trap capacity and one progress item per trap-building queue
 * entry. Awake caches child references that RefreshUI and CreateProgress use. OnEnable fills the
 * label and progress items, then subscribes to queue and trap change events, which OnDisable
 * removes. The static show method stores a callback that Close runs after the base close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class ViewCityWallTrapFactory : PopupPanel
{
    private Transform      tr = null;
    private UILabel        m_trapCapacity = null;
    private Transform      m_progressParent = null;
    private Transform      m_createTips = null;

    private List<Transform> progressTrList = new List<Transform>();

    void Awake()
    {
        tr = this.transform;
        m_trapCapacity = TsTools.FindChildCom<UILabel>(tr, "Top/TrapCapacity");
        m_progressParent = TsTools.FindChildCom<Transform>(tr, "Top/QueueParent");
        m_createTips = TsTools.FindChildCom<Transform>(tr, "Top/Label");
    }

    public override void Start()
    {
        base.Start();       
    }

    void OnEnable()
    {
        RefreshUI();
        CreateProgress();

        QueueListManage.QueueChangeCallBack += CreateProgress;
        CUserTrapManage.TrapChangeCallBack += TrapChange;
    }


    void OnDisable()
    {
        QueueListManage.QueueChangeCallBack -= CreateProgress;
        CUserTrapManage.TrapChangeCallBack -= TrapChange;
    }

    void TrapChange()
    {
        RefreshUI();
    }

    void RefreshUI()
    {
        long trapCapacity = CUserTrapManage.GetTrapCapacity();
        long trapCount = CUserTrapManage.GetTrapCount();
        // The localized format takes one argument, the count text; for example 3 traps of capacity
        // 10 gives "3/10" inserted into it.
        string format = LanguageString.String("trap_001");
        string countText = StringUtils.Format("{0}/{1}", trapCount, trapCapacity);
        m_trapCapacity.text = StringUtils.Format(format, countText);
    }

    protected void CreateProgress()
    {
        // Each queue item creates its progress component and passes it here to be parented under
        // the queue container and tracked for HideProgress.
        LoadComponentHandler handler = (component) =>
        {
            var process = (ProgressCommonItem)component;
            GlobalData.AddChild(m_progressParent ,process.transform);
            progressTrList.Add(process.transform);
            process.hideCallBack = HideProgress;
        };

        List<QueueItem> queueList = QueueListManage.GetQueueList(PROCESS_TYPE.PROCESS_TYPE_Trap_Building);
        // The hint label shows only when the trap-building queue is empty.
        m_createTips.gameObject.SetActive(queueList.Count <= 0);
        for (int i = 0; i < queueList.Count; i++)
        {
            var item = queueList[i];
            item.CreateProcess(PROCESS_TYPE_UI.PROCESS_Type_Common, handler);
        }
    }

    /// <summary>
    /// Runs from a progress item's hide callback and destroys every tracked progress transform.
    /// </summary>
    void HideProgress()
    {
        GlobalData.DestroyItemList(progressTrList);
    }

    public override void Close()
    {
        base.Close();
        if (CloseCallBack != null)
        {
            CloseCallBack();
        }
    }

    /// <summary>
    /// Static, so it keeps the callback from the latest show call and is not reset after Close runs
    /// it.
    /// </summary>
    static Action CloseCallBack = null;
    public static void ShowViewCityWallTrapFactory(Action callBack)
    {
        CloseCallBack = callBack;
        UINodeManager.Instance.ShowUINodes<ViewCityWallTrapFactory>(UIMANAGE_MUTEX.UIMANAGE_ViewCityWallTrapFactory,
                                                         UIManager.Instance.m_anchorCenter.transform);
    }

    public static void CloseViewCityWallTrapFactory()
    {
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_ViewCityWallTrapFactory);
    }
}
