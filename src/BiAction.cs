/*
 * Defines the analytics event payloads that BIManager sends. BiAction exposes the event type
 * through ActionType and a LitJson serialization through ToJson; BIManager posts these as the step
 * and ext form fields. BaseLevelInfo takes a snapshot of the player level and citadel level when
 * the object is built, so every derived event carries those values as of its creation, not its
 * sending. Each concrete event overrides ActionType and adds public string fields, converting
 * numeric constructor arguments to strings so they serialize as JSON strings.
 */
using LitJson;

public class BiAction
{
  
    /// <summary>
    /// Defaults to EmBiAction.None. Subclasses that send a distinct step override it;
    /// BaseLevelInfo, BaseServerInfo and FailedInfo do not.
    /// </summary>
    public virtual EmBiAction ActionType
    {
        get { return EmBiAction.None; }
    }
    /// <summary>
    /// Serializes the whole object with JsonMapper, so the public fields of the concrete subclass
    /// end up in the payload. TUTORIAL post-processes this result.
    /// </summary>
    public virtual string ToJson()
    {
        string json = JsonMapper.ToJson(this);
        return json;
    }
};
public class FailedInfo : BiAction
{
    public string count;
    private FailedInfo(int nCount)
    {
        count = nCount.ToString();
    }
    
}
public class BaseLevelInfo : BiAction
{
  
    /// <summary>
    /// String forms of the levels; these are what appear in the JSON.
    /// </summary>
    public string level;
	public string blevel;
    
    /// <summary>
    /// Numeric copies kept for subclasses; BLEVELUP derives its after value from _blevel.
    /// </summary>
    protected int _level;
    protected int _blevel;

	/// <summary>
	/// With no user data loaded, level and blevel stay null. With no citadel, blevel is "1" and
	/// _blevel 1.
	/// </summary>
	public BaseLevelInfo()
	{
		if (CUserGeneralManage.UserGeneral != null)
		{
			_level = CUserGeneralManage.UserGeneral.level;
			level = _level.ToString();
			CBuilding cbuding = CBuildingManage.GetUserCBuildingByType(CObjectType.CObjectType_Citadel);

			if (cbuding != null)
			{
				response.UserBuilding building = cbuding.m_userBuilding;
				// If the citadel exists but has no m_userBuilding, blevel stays null and _blevel
				// stays 0. In that case the parameterless BLEVELUP sends "1".
				if (building != null)
				{
					_blevel = building.level;
					blevel = _blevel.ToString();
				}
			}
			else
			{
				_blevel = 1;
				blevel = "1";
			}
		}
	}
	/// <summary>
	/// Sets only the strings, so _level and _blevel stay 0. No subclass shown chains to this
	/// constructor; all of them reach the parameterless one through an implicit base call.
	/// </summary>
	public BaseLevelInfo(int lev, int blev)
	{
		level = lev.ToString();
		blevel = blev.ToString();
	}
}
public class BaseServerInfo : BaseLevelInfo
{
    public int oldserverid;
    /// <summary>
    /// Implicitly runs the parameterless BaseLevelInfo constructor, so MOVE and CROSSSERVER also
    /// carry the current levels next to the old server id. oldserverid is an int and so serializes
    /// as a JSON number, unlike the string fields.
    /// </summary>
    public BaseServerInfo(int serverid)
    {
        oldserverid = serverid;
    }
}
public class REGISTER : BaseLevelInfo
{
    public string localTime;
    public REGISTER()
    {
        // localTime is captured when the event object is built, not when it is sent. A REGISTER
        // queued while no country is known keeps its creation time, as do the other localTime
        // events.
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.REGISTER; }
    }
};
public class LOGIN : BaseLevelInfo
{
    public string localTime;
    public LOGIN()
    {
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.LOGIN; }
    }
}
public class RECONNECT : BaseLevelInfo
{
    public string localTime;
    public RECONNECT()
    {
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.RECONNECT; }
    }
}
public class LOGOUT : BaseLevelInfo
{
    /// <summary>
    /// LOGOUT, like REPLAY, sends only the base level snapshot.
    /// </summary>
    public LOGOUT()
    {

    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.LOGOUT; }
    }
}
public class REPLAY : BaseLevelInfo
{
    public REPLAY()
    {

    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.REPLAY; }
    }
}
public class MOVE : BaseServerInfo
{
    public MOVE(int oldId):base(oldId)
    {
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.MOVE; }
    }
}
public class CROSSSERVER : BaseServerInfo
{
    public CROSSSERVER(int oldId) : base(oldId)
    {

    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.CROSSSERVER; }
    }
}
public class TUTORIAL : BaseLevelInfo
{
    public string id;
    public string Operator;
    public TUTORIAL(int groupId, int step)
    {
        id = groupId.ToString();
        Operator = step.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.TUTORIAL; }
    }
    /// <summary>
    /// Lowercases the entire JSON text, keys included. With groupId 3 and step 2, the payload
    /// contains "id":"3" and "operator":"2" instead of "Operator". The values here are digit
    /// strings or null, so only keys change.
    /// </summary>
    public override string ToJson()
    {
        string json = base.ToJson();
        return json.ToLower();
    }
}
public class PAY : BaseLevelInfo
{
    public string num;
    public string productid;
    public string orderid;
    /// <summary>
    /// Money is an int while the product and order ids are longs. All three are stored as decimal
    /// strings.
    /// </summary>
    public PAY(int money, long pid, long oid)
    {
        num = money.ToString();
        productid = pid.ToString();
        orderid = oid.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.PAY; }
    }
}
public class LEVELUP : BaseLevelInfo
{
    public string after;
    /// <summary>
    /// after takes the supplied new level as given, while level still holds the level read when the
    /// event was constructed.
    /// </summary>
    public LEVELUP(int newLev)
    {
        after = newLev.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.LEVELUP; }
    }
}
public class BLEVELUP : BaseLevelInfo
{
    public string after;
    /// <summary>
    /// Uses the given level; the parameterless overload derives it from _blevel instead.
    /// </summary>
    public BLEVELUP(int newLev)
    {
        after = newLev.ToString();
    }
    public BLEVELUP()
    {
        // Relies on the base constructor having read _blevel first. With no citadel it is 1, so
        // "after" becomes "2".
        after = (_blevel + 1).ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.BLEVELUP; }
    }
}

public class GOLDCOST : BaseLevelInfo
{
    public string type;
    public string subtype;
    public string num;
    public string original;
    public string remain;
    /// <summary>
    /// t and sub fill type and subtype; cnt, ori and left fill num, original and remain. For
    /// example, GOLDCOST(1, 2, 50, 200, 150) gives num "50", original "200" and remain "150".
    /// </summary>
    public GOLDCOST(int t, int sub, long cnt, long ori, long left)
    {
        type = t.ToString();
        subtype = sub.ToString();
        num = cnt.ToString();
        original = ori.ToString();
        remain = left.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.GOLDCOST; }
    }
    
}
public class GOODSCOST : BaseLevelInfo
{
    public string id;
    public string type;
    public string subtype;
    public string num;
    public string original;
    public string remain;
    /// <summary>
    /// The parameter id shadows the field of the same name, hence this.id below.
    /// </summary>
    public GOODSCOST(int id, int t, long cnt, long ori, long left)
    {
        this.id = id.ToString();
        type = t.ToString();
        num = cnt.ToString();
        original = ori.ToString();
        remain = left.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.GOODSCOST; }
    }
}

public class UNLOCKAREA : BaseLevelInfo
{
    public string campaignid;
    public string id;
    /// <summary>
    /// Takes the area id first and the campaign id second, filling id and campaignid.
    /// </summary>
    public UNLOCKAREA(int aid, int cid)
    {
        id = aid.ToString();
        campaignid = cid.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.UNLOCKAREA; }
    }
}

/// <summary>
/// 采集资源事件
/// </summary>
public class COLLECTIONRES : BaseLevelInfo
{
    public string type; // 资源类型
    public string num; // 采集数量
    public string total; // 可采集总数
    /// <summary>
    /// cnt and all are longs, stored as decimal strings.
    /// </summary>
    public COLLECTIONRES(int t, long cnt, long all)
    {
        type = t.ToString();
        num = cnt.ToString();
        total = all.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.COLLECTIONRES; }
    }
}
/// <summary>
/// 联盟操作事件
/// </summary>
public class ALIANCEOPTION : BaseLevelInfo
{
    public string option; // 操作类型
    public string aid; // 联盟ID
    public ALIANCEOPTION(int opt, int id)
    {
        option = opt.ToString();
        aid = id.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.ALIANCEOPTION; }
    }
}
/// <summary>
/// 打PVE时地图部分的新手引导
/// </summary>
public class RPGMAP : BaseLevelInfo
{
    public string option; // 顺序ID
    public string chapid; // 闯关章节
    public string levid; // 关卡ID
    public RPGMAP(int opt, int chap, int lev)
    {
        option = opt.ToString();
        chapid = chap.ToString();
        levid = lev.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.RPGMAP; }
    }
}
/// <summary>
/// 兵营训练士兵
/// </summary>
public class TRAINSOLDIERS : BaseLevelInfo
{
    public string sid; // 士兵id
    public string snum; // 士兵数量
    public string type; // 花费类型 0-正常花费  1-立刻训练花费
    public TRAINSOLDIERS(int id, int num, bool isrightnow)
    {
        sid = id.ToString();
        snum = num.ToString();
        type = isrightnow? "1" : "0";
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.TRAINSOLDIERS; }
    }
}
/// <summary>
/// 科技研究
/// </summary>
public class RESEARCH : BaseLevelInfo
{
    public string techid; // 科技ID
    public string techlev; // 科技等级
    public string state; // 科技状态
    /// <summary>
    /// Reads scienceId, level and state from the given record, so a null science throws here.
    /// </summary>
    public RESEARCH(response.UserScience science)
    {
        techid = science.scienceId.ToString();
        techlev = science.level.ToString();
        state = science.state.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.RESEARCH; }
    }
}

public class STARTGETVERSION : BaseLevelInfo
{
    public string localTime;
    public STARTGETVERSION()
    {
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.STARTGETVERSION; }
    }
}

public class STARTDOWNLOADOBB : BaseLevelInfo
{
    public string localTime;
    public STARTDOWNLOADOBB()
    {
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.STARTDOWNLOADOBB; }
    }
}

public class FINISHDOWNLOADOBB : BaseLevelInfo
{
    public string localTime;
    public FINISHDOWNLOADOBB()
    {
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.FINISHDOWNLOADOBB; }
    }
}

public class FIRSTSTARTGETVERSION : BaseLevelInfo
{
    public string localTime;
    public FIRSTSTARTGETVERSION()
    {
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.FIRSTSTARTGETVERSION; }
    }
}

public class FIRSTSTARTDOWNLOAD : BaseLevelInfo
{
    public string localTime;
    public FIRSTSTARTDOWNLOAD()
    {
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.FIRSTSTARTDOWNLOAD; }
    }
}

public class ENDGETVERSION : BaseLevelInfo
{
    public string localTime;
    public ENDGETVERSION()
    {
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.ENDGETVERSION; }
    }
}
public class FIRSTENDGETVERSION : BaseLevelInfo
{
    public string localTime;
    public FIRSTENDGETVERSION()
    {
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.FIRSTENDGETVERSION; }
    }
}

public class GAMESTART : BaseLevelInfo
{
    public string localTime;
    public GAMESTART()
    {
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.GAMESTART; }
    }
}

public class FAILEDGETVERSION : BaseLevelInfo
{
    public string count;
    /// <summary>
    /// nCount is stored as a string. The level fields come from the base snapshot, as in every
    /// other BaseLevelInfo event.
    /// </summary>
    public FAILEDGETVERSION(int nCount)
    {
        count = nCount.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.FAILEDGETVERSION; }
    }
}

public class DOWNLOADUPDATEFLAG : BaseLevelInfo
{
    public string flag;
    /// <summary>
    /// The flag string is stored unchanged; null stays null.
    /// </summary>
    public DOWNLOADUPDATEFLAG(string updateFlag)
    {
        flag = updateFlag;
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.DOWNLOADUPDATEFLAG; }
    }
}

public class ENTERGAMEWITHOUTDOWNLOAD : BaseLevelInfo
{
    public string flag;
    public ENTERGAMEWITHOUTDOWNLOAD(string updateFlag)
    {
        flag = updateFlag;
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.ENTERGAMEWITHOUTDOWNLOAD; }
    }
}

public class STARTDOWNLOAD : BaseLevelInfo
{
    public string part;
    /// <summary>
    /// Sent under the key part, which STARTDOWNLOAD, FAILEDDOWNLOAD and FINISHDOWNLOAD share.
    /// </summary>
    public STARTDOWNLOAD(int nPart)
    {
        part = nPart.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.STARTDOWNLOAD; }
    }
}

public class FAILEDDOWNLOAD : BaseLevelInfo
{
    public string count;
    public string part;
    public FAILEDDOWNLOAD(int nCount, int nPart)
    {
        count = nCount.ToString();
        part = nPart.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.FAILEDDOWNLOAD; }
    }
}

public class FINISHDOWNLOAD : BaseLevelInfo
{
    public string part;
    public FINISHDOWNLOAD(int nPart)
    {
        part = nPart.ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.FINISHDOWNLOAD; }
    }
}

public class USERLOGINSTART : BaseLevelInfo
{
    public string localTime;
    public USERLOGINSTART()
    {
        localTime = GlobalData.GetLocalTimeSecond().ToString();
    }
    public override EmBiAction ActionType
    {
        get { return EmBiAction.USERLOGINSTART; }
    }
}
