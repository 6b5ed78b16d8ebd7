/*
 * Drives one row of a march list. It shows a march's kind, target, troop count, countdown and
 * progress bar, and wires buttons that jump to the target, recall the march, open details or speed
 * it up. Init supplies the march data and must run before anything reads it. RefreshUI rebuilds
 * labels and icons from the target type and march state, and it runs again on every enable. While
 * the march is gathering, FixedUpdate takes over the timer label: it fades it through
 * ChangeContentAlpha and alternates between time left and resources gathered so far. In other
 * states the public UpdateTime writes the countdown directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using common;
using response;
using world;

public class MarchInfoItem : MonoBehaviour
{
    /// <summary>
    /// 战斗类型
    /// </summary>
    private UISprite _sprType;
    /// <summary>
    /// 采集
    /// </summary>
    private UISprite _spGenery;
    /// <summary>
    /// 进度条
    /// </summary>
    public UISlider _barTimer;
    /// <summary>
    /// 倒计时
    /// </summary>
    public UILabel _labTimer;

    private UILabel _tagTimer;

    private UILabel _labNum;

    private UILabel _labTo;

    private UILabel _labType;

    private UIButton _btnCheck;

    private UIButton _btnBackHome;

    private UILabel _labBackHome;

    private UIButton _btnInfo;

    private UIButton _upSpeed;
    /// <summary>
    /// 军团信息
    /// </summary>
    public UserMarchInfo MarchData;
    public OnClickHandler onClickGoto;// 点击行军查看事件

    //采集速度
    float _grathSpeed = -1;

    //采集最大载量
    long _grathMaxLoad;

    string[] _content;
    int _showIndex = 0;
    /// <summary>
    /// Holds the last counter value read from ChangeContentAlpha; the timer text and bar are
    /// rewritten only when the counter differs from this value.
    /// </summary>
    int oldCount = -1;
    /// <summary>
    /// Backing value for MutilText; the getter overwrites it from the march state on every read.
    /// </summary>
    bool _isMutileText;

    /// <summary>
    /// Created lazily by ClaculateKeyValue on the first gathering step, then reused.
    /// </summary>
    protected ChangeContentAlpha changeContentAlpha;

    /// <summary>
    /// Resolves child widgets by hierarchy path. _labTimer and _barTimer are public and are not
    /// looked up here. Only the speed-up handler is wired in Awake; the other buttons are wired in
    /// Start.
    /// </summary>
    void Awake()
    {
        _btnCheck               = TsTools.FindChildCom<UIButton>(transform, "Btn_Check");
        _btnBackHome            = TsTools.FindChildCom<UIButton>(transform, "Btn_BackHome");
        _labBackHome            = TsTools.FindChildCom<UILabel>(transform, "Btn_BackHome/Label");
        _btnInfo                = TsTools.FindChildCom<UIButton>(transform, "Btn_Info");
        _upSpeed                = TsTools.FindChildCom<UIButton>(transform, "UpSpeed");

        _sprType              = TsTools.FindChildCom<UISprite>(transform, "Spr_Type");
        _spGenery             = TsTools.FindChildCom<UISprite>(transform, "Spr_Genery");

        EventDelegate.Add(_upSpeed.onClick, UpSpeedOnClick);

        _tagTimer           = TsTools.FindChildCom<UILabel>(transform, "Lab_Timer");
        _labType            = TsTools.FindChildCom<UILabel>(transform, "Lab_Type");
        _labTo              = TsTools.FindChildCom<UILabel>(transform, "Lab_To");
        _labNum             = TsTools.FindChildCom<UILabel>(transform, "Lab_Num");

        
        _content = new string[2] {string.Empty, string.Empty };
    }

    /// <summary>
    /// On first activation Awake, OnEnable and Start run in that order, so RefreshUI runs in
    /// OnEnable and again here. Start runs once, so each button handler is added once.
    /// </summary>
    void Start()
    {
        RefreshUI();
        EventDelegate.Add(_btnCheck.onClick, () =>
        {
            // With no march data the camera stays where it is, but onClickGoto below still fires.
            if (MarchData != null && MarchData.marchInfo!=null)
            {
                // Already on the kingdom map, so the camera moves straight to the march target.
                if (UIManager.Instance.UiState== EmSceneState.Kindom)
                {

                    if (WorldMap.Instance != null)
                    {
                        WorldMap.Instance.MoveScreenToPointXY(
                            MarchData.marchInfo.target.x, MarchData.marchInfo.target.y);
                    }
                }
                else
                {

                    // Not on the map yet. The handler is subscribed before ChangeToMap so that it
                    // is registered when the map reports entry; it then moves the camera to the
                    // target.
                    WorldMap.OnEnterMap +=   ()=>
                    {
                        if (WorldMap.Instance != null)
                        {
                            WorldMap.Instance.MoveScreenToPointXY(
                                MarchData.marchInfo.target.x, MarchData.marchInfo.target.y);
                        }
                    } ;

                    UIManager.Instance.ChangeToMap(string.Empty, EmSceneState.Kindom);
                }

            }

            // Fires on every click, whether or not the camera moved.
            if (onClickGoto!=null)
            {
                onClickGoto.Invoke();
            }
        });


       
       
        // Recall works in two ways. Rallies (ARMY_GATHER) ask for confirmation and then disband
        // the team. Other marches are sent home by a request that depends on their state.
        EventDelegate.Add(_btnBackHome.onClick, () =>
        {
            //集结撤回
            if (MarchData.marchInfo.marchType == (int)ArmyType.ARMY_GATHER)
            {
                //撤退提示
                ViewSureOption.ShowSureOption(() =>
                {
                    // Inside the confirm callback the march is looked up again by team ID, and its
                    // queue entry is found by march ID narrowed to int.
                    long teamId = MarchData.teamId;

                    var data = CMarchManage.GetMarchInfoByTeamId(teamId);
                    //查询所对应的QueueItem
                    var queue = QueueListManage.SearchQueueByID((int)data.marchInfo.marchId);

                    // When the disband reply arrives, the queue entry is flagged DELETE and pushed
                    // through UpdateUserQue. This happens only if an entry was found and this
                    // row's march is still RALLY_ASSEMBLING.
                    UserRallyManager.ReqDisbandTeamInfo(teamId, team =>
                    {
                        //修改QueueItem的状态
                        if (queue != null && MarchData.marchInfo.state==(int)EmMarchState.RALLY_ASSEMBLING)
                        {
                            UserQueue uqInfo = queue.UserQueue;
                            uqInfo.pushState = (int)EmMarchQueueState.DELETE;
                            QueueListManage.UpdateUserQue(uqInfo);
                        }
                    });
                }, () => { }, LanguageString.GetLang("combat_rally_036"), LanguageString.GetLang("combat_rally_034"));
            }
            else
            {
                // Marches that are encamping, gathering, occupying or rally-assembled go home
                // through SendReturnHome with a ChangeMarchReq. Every other state goes through
                // ReturnMarch with empty success and failure callbacks.
                if (MarchData.marchInfo.state==(int)EmMarchState.ENCAMPING 
                    || MarchData.marchInfo.state == (int)EmMarchState.GATHERING 
                    || MarchData.marchInfo.state == (int)EmMarchState.OCCUPY
                    || MarchData.marchInfo.state == (int)EmMarchState.RALLY_ASSEMBLED)
                {
                    ChangeMarchReq req = new ChangeMarchReq();
                    req.marchId = MarchData.marchInfo.marchId;
                    CMarchManage.SendReturnHome(req, MarchData.marchInfo);
                }
                else
                {
                    CMarchManage.ReturnMarch(MarchData.marchInfo.marchId, () => { }, () => { });
                }
            }
        });

        EventDelegate.Add(_btnInfo.onClick, () =>
        {
            // With no march data this logs an error and returns. Otherwise it opens the detail
            // view for the whole UserMarchInfo.
            if (MarchData == null)
            {
                Debug.LogError("军团信息 MarchData 为空！");
                return;
            }

            ViewMarchDetailInfo.ShowMarchDetailInfo(MarchData);
        });
    }

    public void OnEnable()
    {
        RefreshUI();
    }
    /// <summary>
    /// Does nothing until MarchData and its marchInfo are set. The label key picked from target
    /// type and state is collected in type; sprites are set as each case is chosen.
    /// </summary>
    void RefreshUI()
    {
        if (MarchData!=null && MarchData.marchInfo!=null)
        {
            string type = string.Empty;
            var state=(EmMarchState)MarchData.marchInfo.state;
            // Rally and scouting marches always offer recall, labelled combat_rally_016, except
            // while RETURNING. Other kinds show the button according to IsCanBackHome.
            if (MarchData.marchInfo.marchType == (int)ArmyType.ARMY_GATHER
                || MarchData.marchInfo.marchType == (int)ArmyType.ARMY_SCOUTING)
            {
                _labBackHome.text = LanguageString.String("combat_rally_016");
                //已经返回
                _btnBackHome.gameObject.SetActive(state!= EmMarchState.RETURNING);
            }
            else
            {

                _btnBackHome.gameObject.SetActive(MarchData.marchInfo.IsCanBackHome);
                _labBackHome.text = LanguageString.String("Button_004");
            }
            
            // The speed-up button and the gather icon follow IsCanSpeedUp and IsGeneryIn.
            _upSpeed.gameObject.SetActive(MarchData.marchInfo.IsCanSpeedUp);
            _spGenery.gameObject.SetActive(MarchData.IsGeneryIn);

            // Chooses the label key and icon from the target's world point type. If no branch
            // matches, type stays empty and the sprite keeps its previous name. A target type
            // outside the listed cases throws ArgumentOutOfRangeException.
            switch ((WorldPointType)MarchData.targetType)
            {
                // Plain ground sets a label only while MARCHING.
                case WorldPointType.NONE://荒地
                {
                        //行军中
                        if (state == EmMarchState.MARCHING)
                        {
                            type = "XJGL_type_001";
                            _sprType.spriteName = "marching";
                        }
                    }
                    break;

                // For cities and camps, RALLY_ASSEMBLED takes priority over march type. Otherwise
                // rally or scout, reinforce, transfer and occupy marches each get their own key,
                // and every other march type falls through to XJGL_type_004.
                case WorldPointType.PLAYER_CITY:
                case WorldPointType.ENCAMPMENT://修行哨 
                case WorldPointType.NPC_CITY:
                   {
                        if (state == EmMarchState.RALLY_ASSEMBLED)
                        {
                            type = "ZJMdl_008";
                            _sprType.spriteName = "rallying";
                        }
                        else if (MarchData.marchInfo.marchType == (int)ArmyType.ARMY_GATHER 
                                || MarchData.marchInfo.marchType == (int)ArmyType.ARMY_SCOUTING)
                        {
                            type = "scout_022";
                            _sprType.spriteName = "rallying_march";
                        }
                        else if (MarchData.marchInfo.marchType == (int)ArmyType.ARMY_REINFORCE)
                        {
                            type = "scout_017";
                            _sprType.spriteName = "reinforcing";
                        }
                        else if (MarchData.marchInfo.marchType == (int)ArmyType.ARMY_TRANSFER)
                        {
                            type = "alliance_transport_015";
                            _sprType.spriteName = "support";
                        }
                        else if (MarchData.marchInfo.marchType == (int)ArmyType.ARMY_OCCUPY)
                        {
                            // An occupy march starts with XJGL_type_006 and no new sprite.
                            // MARCHING, or ENCAMPING and ARRIVED, then overwrite both the key and
                            // the sprite.
                            type = "XJGL_type_006";
                            if (state == EmMarchState.MARCHING)
                            {
                                type = "XJGL_type_001";
                                _sprType.spriteName = "marching";
                            }
                            else if (state == EmMarchState.ENCAMPING 
                                || state == EmMarchState.ARRIVED)
                            {
                                type = "XJGL_type_007";
                                _sprType.spriteName = "camping";
                            }
                        }
                        else
                        {
                            type = "XJGL_type_004";
                            _sprType.spriteName = "marching";
                        }

                        //如果是野怪
                        if (MarchData.marchInfo.marchType == (int)ArmyType.ARMY_GARRISON)
                        {
                            // This garrison check runs after the chain above and overrides it. A
                            // garrison march that is ARRIVED or RALLY_ASSEMBLED, MARCHING or
                            // RETURNING gets a new key and sprite; in any other state it keeps
                            // what the chain set, which is XJGL_type_004 unless the state is
                            // RALLY_ASSEMBLED.
                            if (state == EmMarchState.ARRIVED 
                                || state == EmMarchState.RALLY_ASSEMBLED)
                            {
                                type = "alliance_station_010";
                                _sprType.spriteName = "station";
                            }
                            else if (state == EmMarchState.MARCHING)
                            {
                                type = "scout_020";
                                _sprType.spriteName = "marching";
                            }
                            else if (state == EmMarchState.RETURNING)
                            {
                                type = "scout_020";
                                _sprType.spriteName = "returning";
                            }
                        }
                    }
                    break;
                // A resource target is labelled only while MARCHING or GATHERING.
                case WorldPointType.RESOURCE://资源
                    {
                        if (state == EmMarchState.MARCHING)
                        {
                            type = "XJGL_type_001";
                            _sprType.spriteName = "marching";
                        }
                        else if (state == EmMarchState.GATHERING)
                        {
                            type = "XJGL_type_002";
                            _sprType.spriteName = "camping";
                        }
                    }
                    break;
                // Monster, darkness and MAX targets set nothing here, so only the RETURNING branch
                // below can change their sprite.
                case WorldPointType.MONSTER://怪物
                    break;
                case WorldPointType.DARKNESS://黑暗之门
                    break;
                case WorldPointType.MAX:
                    break;
                case WorldPointType.FREEDOM_WONDER:
                case WorldPointType.OCCUPY_WONDER://圣地
                    {
                        // For wonders, only rally, garrison and reinforce marches get a label;
                        // ARRIVED and OCCUPY both show the station key.
                        if (MarchData.marchInfo.marchType == (int)ArmyType.ARMY_GATHER ||
                            MarchData.marchInfo.marchType == (int)ArmyType.ARMY_GARRISON ||
                            MarchData.marchInfo.marchType == (int)ArmyType.ARMY_REINFORCE)
                        {
                            if (state == EmMarchState.ARRIVED
                                || state == EmMarchState.OCCUPY)
                            {
                                type = "alliance_station_010";
                                _sprType.spriteName = "station";
                            }
                            else if (state == EmMarchState.MARCHING)
                            {
                                type = "scout_020";
                                _sprType.spriteName = "rallying_march";
                            }
                            else if (state == EmMarchState.RETURNING)
                            {
                                type = "scout_020";
                                _sprType.spriteName = "returning";
                            }
                            else if (state == EmMarchState.RALLY_ASSEMBLED)
                            {
                                type = "combat_rally_046";
                                _sprType.spriteName = "rallying";
                            }
                            else if (state == EmMarchState.OCCUPY)
                            {
                                type = "alliance_station_010";
                                _sprType.spriteName = "station";
                            }
                        }
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // RETURNING overrides whatever was chosen above: the label gets the XJGL_ui_007
            // suffix, the sprite becomes returning, and the timer is always shown.
            if (state == EmMarchState.RETURNING)
            {
                _labType.text = LanguageString.GetLang(type) + LanguageString.GetLang("XJGL_ui_007");
                _sprType.spriteName = "returning";
                _labTimer.gameObject.SetActive(true);
                _barTimer.gameObject.SetActive(true);
            }
            else
            {
                // Every other state hides the timer and bar when IsNoTimer is set.
                if (MarchData.marchInfo.IsNoTimer)
                {
                    _labTimer.gameObject.SetActive(false);
                    _barTimer.gameObject.SetActive(false);
                }
                else
                {
                    _labTimer.gameObject.SetActive(true);
                    _barTimer.gameObject.SetActive(true);
                }

                _labType.text = LanguageString.GetLang(type);
            }
            // The troop count is the total from GetArmyCountNum, formatted by
            // StringUtils.FormatNum.
            _labNum.text = LanguageString.GetLang("XJGL_ui_002") + StringUtils.FormatNum(GetArmyCountNum());
            
            // Both rows are looked up by the march's itemId, one in the server tile table and one
            // in the client tile table.
            var tileData = TableTool.GetTableDataRow<ResTileData>(
                TableType.ResTileServer, MarchData.itemId);
            var tileClientData = TableTool.GetTableDataRow<ResTileClientData>(
                TableType.ResTileClient, MarchData.itemId);

            // If either table row is missing, the target shows only EndPosition. With both rows it
            // shows name and level, with EndPosition as coordinates.
            if (tileData == null|| tileClientData==null)
            {
                _labTo.text = LanguageString.GetLang("XJGL_ui_001") +
                    StringUtils.Format(" X:{0} Y:{1}",
                    MarchData.EndPosition.x, MarchData.EndPosition.y);
            }
            else
            {
                _labTo.text = LanguageString.GetLang("XJGL_ui_001") +
                   StringUtils.Format("{0} Lev.{1}(X:{2} Y:{3})",
                   LanguageString.GetLang(tileClientData.name),
                   tileData.level,
                   MarchData.EndPosition.x,
                   MarchData.EndPosition.y);
            }
        }
    }

    /// <summary>
    /// Adds armyNum across every entry in MarchData.army. For example, 100, 250 and 50 give 400,
    /// and an empty list gives 0.
    /// </summary>
    int GetArmyCountNum()
    {
        return MarchData.army.Sum(army => army.armyNum);
    }

    /// <summary>
    /// Sets the data, draws the timer once, then prepares gather progress. RefreshUI runs only
    /// while the row is active in the hierarchy; an exception there is swallowed only when the row
    /// has been destroyed.
    /// </summary>
    public void Init(UserMarchInfo worldMarch)
    {
        MarchInfo marchInfo = worldMarch.marchInfo;
        MarchData = worldMarch;
        // MarchData is assigned first because UpdateTime reads its state and TotalTime.
        UpdateTime(MarchData.marchInfo.LeftTime);

        //如果采集中
        if (MarchData.marchInfo.state == (int)EmMarchState.GATHERING)
        {
            // Dividing by 3600 gives the per-second rate used by ComputeGrathState; for example,
            // 7200 becomes 2. Outside GATHERING the rate keeps its -1 start value.
            _grathSpeed = MarchData.gatherSpeed / 3600f;
            _grathMaxLoad = MarchData.armyLoad;
            MutilText = true;
        }

        try
        {
            if (gameObject != null && gameObject.activeInHierarchy)
            {
                RefreshUI();
            }
        }
        catch (Exception) when (this == null)
        {
            Debug.Log("已销毁不需要刷新!");
        }
    }

    /// <summary>
    /// Replaces only the marchInfo of data already set by the other Init, so MarchData must not be
    /// null here. Unlike that overload, this one refreshes before setting the gather rate and does
    /// not redraw the timer.
    /// </summary>
    public void Init(MarchInfo marchInfo )
    {
        MarchData.marchInfo = marchInfo;

        if (gameObject.activeInHierarchy)
        {
            RefreshUI();
        }

        //如果采集中
        if (MarchData.marchInfo.state == (int)EmMarchState.GATHERING)
        {
            _grathSpeed = MarchData.gatherSpeed / 3600f;
            _grathMaxLoad = MarchData.armyLoad;
            MutilText = true;
        }
    }

    /// <summary>
    /// In GATHERING state the text is left to FixedUpdate. Otherwise the bar shows elapsed fraction:
    /// 30 s left of 120 gives 1 − 30/120 = 0.75.
    /// </summary>
    public void UpdateTime(TimeSpan leftTime)
    {
        if (MarchData.marchInfo.state == (int)EmMarchState.GATHERING)
        {//如果采集中
            MutilText = true;
        }
        else
        {//如果没有采集

            if (_labTimer != null)
            {
                _labTimer.text = TimeUtil.GetDDHHMMSS(leftTime, ':');
            }
            if (_barTimer != null)
            {
                _barTimer.value = 1f - (float)(leftTime.TotalSeconds / MarchData.TotalTime);
            }
        }
    }

    /// <summary>
    /// The getter ignores the stored value. It recomputes the flag from whether the march is
    /// GATHERING, and returns false when there is no data, so an assignment lasts only until the
    /// next read.
    /// </summary>
    public bool MutilText
    {
        get {

            if (MarchData == null)
                return false;

            _isMutileText = (MarchData.marchInfo.state == (int)EmMarchState.GATHERING);
            return _isMutileText;
        }
        set { _isMutileText = value; }
    }

    /// <summary>
    /// Runs only while gathering. The alpha from ChangeContentAlpha is applied every step, but the
    /// text and bar are rewritten only when its counter changes.
    /// </summary>
    void FixedUpdate()
    {
        
        if (!MutilText)
            return;

        int count=2;
        float alpha = ClaculateKeyValue(out count);
        _labTimer.alpha = alpha;

        if (oldCount == count)
            return;

        oldCount = count;

        if (MarchData == null)
        {
            Debug.LogError("MarchData is nill");
            return;
        }

        // Even counters show the remaining time and odd counters the amount gathered. For example,
        // 4 gives index 0 (time) and 5 gives index 1 (gather progress).
        int index = count%2;
        
        var leftTime = MarchData.LeftTime;
        _labTimer.text = GetProgressContent(index, leftTime);

        // Shows the same elapsed fraction as UpdateTime: with a TotalTime of 200 and 50 s left, 1
        // − 50/200 = 0.75.
        _barTimer.value = 1f-(float)(leftTime.TotalSeconds) / MarchData.TotalTime;
    }


    /// <summary>
    /// Creates the ChangeContentAlpha helper on first use, returns its alpha and passes its counter
    /// out through count.
    /// </summary>
    protected float ClaculateKeyValue(out int count)
    {

        if (changeContentAlpha==null)
        {
            changeContentAlpha = new ChangeContentAlpha();
        }

        return changeContentAlpha.ClaculateKeyValue(out count);
    }
    protected string GetProgressContent(int index,TimeSpan leftTime)
    {
        if (MarchData == null)
        {
            return string.Empty;
        }

        string str=string.Empty;
        // Index 0 gives the state description plus the remaining time. Seconds are rounded up and
        // floored at 0, so 12.3 s shows as 13 and a negative span shows as 0. Any other index
        // gives the gather text.
        if (index == 0)
        {
            str = TimeTransition.GetTime(Mathf.Max(Mathf.CeilToInt((float)leftTime.TotalSeconds), 0));
            return GetTimeDesc()+ str;
        }
        else
        {
            str = ComputeGrathState();
        }

        return str;
    }

    /// <summary>
    /// Builds the state word for the time line. MARCHING, RETURNING and GATHERING use language
    /// keys, a few other states use the state's name as written in the code, and unlisted states
    /// use an empty string; every case then gets the XJGL_ui_005 suffix. Missing data returns a
    /// fixed placeholder without the suffix.
    /// </summary>
    string GetTimeDesc()
    {
        if (MarchData == null)
        {
            return "无行军";
        }

        if (MarchData.marchInfo==null)
        {
            return "无行军";
        }

        string desc = string.Empty;

        switch (MarchData.marchInfo.state)
        {
            case (int)EmMarchState.INIT: 
                desc = "INIT";
                break;
            case (int)EmMarchState.MARCHING:
                desc = LanguageString.GetLang("ZJMdl_006");
                break;
            case (int)EmMarchState.ARRIVED:
                desc = "ARRIVED"; break;
            case (int)EmMarchState.RETURNING:
                desc = LanguageString.GetLang("XJGL_ui_007");
                break;
            case (int)EmMarchState.ARRIVED_HOME:
                desc = "ARRIVED_HOME"; break;
            case (int)EmMarchState.GATHERING:
                desc =LanguageString.GetLang("XJGL_type_002");
                break;
            case (int)EmMarchState.ENCAMPING:
                desc = "ENCAMPING"; break;
            default:
                break;
        }

        return desc +LanguageString.GetLang("XJGL_ui_005") ;
    }


    /// <summary>
    /// Returns a fixed placeholder while _grathSpeed still holds its -1 start value, meaning no
    /// Init has seen the GATHERING state. Otherwise it multiplies the seconds since gatherStartTime
    /// on the server clock by the per-second rate and caps the result at _grathMaxLoad. For
    /// example, 2 per second for 90 s gives 180, shown as 180/max unless max is smaller.
    /// </summary>
    string ComputeGrathState()
    {
        if (_grathSpeed < 0)
        {
            return "caijizhuangtai";
        }

        // This local holds the seconds elapsed since gathering started, not the time left.
        double leftTime = ((GlobalData.GetServerDateTime() - TimeUtil.ConverIntToDateTime(MarchData.gatherStartTime)).TotalSeconds);

        double grathResViewValue = leftTime * _grathSpeed;

        return LanguageString.GetLang("XJGL_ui_003") +":"+ StringUtils.FormatNum(Mathf.Min((long)grathResViewValue, _grathMaxLoad)) + "/"
            + StringUtils.FormatNum(_grathMaxLoad);
    }
    /// <summary>
    /// Scans every queue entry for one whose MarchId matches this march; if several match, the last
    /// one wins. With no match the click does nothing; otherwise the speed-up view opens for that
    /// queue entry.
    /// </summary>
    void UpSpeedOnClick()
    {
        long marchId = MarchData.marchInfo.marchId;

        response.UserQueue queueItem = null;
        List<QueueItem> infos = QueueListManage.GetAllQueueList();

        for (int i = 0; i < infos.Count; i++)
        {
            QueueItem item = infos[i];
            if (item == null || item.UserQueue == null)
            { continue; }
            if (item.UserQueue.MarchId == marchId)
            {
                queueItem = item.UserQueue;
            }
        }
        if (queueItem == null)
        {
            return;
        }

        ViewSpeedUp.ShowSpeedUp(queueItem);
    }
}
