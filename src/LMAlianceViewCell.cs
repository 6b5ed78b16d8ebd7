/*
 * Shows one alliance in a browse list and lets the player apply to it, join it directly, cancel a
 * pending application or open its public info. Init stores the alliance data and, optionally, a
 * refresh callback and a cell type, then calls RefreshBtnState to set the action button's sprite,
 * label and click handler. OnEnable fills the text and icon widgets from the same data. Each
 * network handler sends an AllianceReq carrying the alliance id and acts on the decoded reply. A
 * successful apply feeds back into RefreshBtnState through the controller's apply list. A cancel
 * calls back to the owner through OnRefresh.
 */
using Network;
using System;
using System.Collections.Generic;
using UnityEngine;

public class LMAlianceViewCell : MonoBehaviour
{
	private Transform tr;

	/// <summary>
	/// Starts at 1; a value of 2 puts the button into cancel-application mode, and only the
	/// three-argument Init changes it.
	/// </summary>
	private int cell_type = 1;

	public UILabel Lab_AlianceName;

	public UILabel Lab_Power;

	public UILabel Lab_GiftLeve;

	public UILabel Label_Langune;

	public UILabel Label_PeopleNumber;

	public UIButton m_ApplyAliance_btn;

	public UIButton m_AlianceInfor_btn;

	public UISprite AlianceIcon;

	public UILabel m_Btn_lable;

	/// <summary>
	/// Set by Init; the click handlers read it without a null check, and only OnEnable guards
	/// against it being unset.
	/// </summary>
	private alliance.AllianceSimpleInfo AlianceData;

	private System.Action OnRefresh;

	public LMAlianceViewCell()
	{
	}

	private void Awake()
	{
		this.tr = base.transform;
	}

	private void OnApplyBtnClick()
	{
		alliance.AllianceReq message = new alliance.AllianceReq
		{
			allianceId = this.AlianceData.allianceId
		};
		// On status 0 the alliance is added to the controller's apply list, so the RefreshBtnState
		// call right after finds it through GetApplyById and switches to the applied look.
		Global.SendData<alliance.AllianceReq>(message, TCPGameServerCmds.LM_APPLY_JOIN, delegate(SocketConnectEventArgs e)
		{
			alliance.AllianceResp allianceResp = DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
			if (allianceResp.statusCode == 0u)
			{
				GlobalData.RoleData.LMAlianceControler.AddApplyItem(this.AlianceData);
				this.RefreshBtnState();
			}
		});
	}

	private void OnJoinBtnClick()
	{
		alliance.AllianceReq message = new alliance.AllianceReq
		{
			allianceId = this.AlianceData.allianceId
		};
		// The reply is decoded as a full AllianceInfo, and null means the join did not happen. On
		// success the join/create window closes, the role data takes the alliance, cached alliance
		// chat is cleared, a system chat string of the form "<JoinAliance value>_<user name>" is
		// posted, and the league view opens on its Information tab.
		Global.SendData<alliance.AllianceReq>(message, TCPGameServerCmds.LM_JOIN_ALLIANCE, delegate(SocketConnectEventArgs e)
		{
			alliance.AllianceInfo allianceInfo = DataHelper.BytesToObject<alliance.AllianceInfo>(e.bytesData, 0, e.bytesSize);
			if (allianceInfo == null)
			{
				return;
			}
			UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_AlianceJoiinCreatView, 5f);
			GlobalData.RoleData.UpdateAlaicneInfo(allianceInfo);
			ChatController.getInstance().ClearAllianceData();
			LMChatController.Instance.SendSysTemString((int)LMChatViewCellSys_Type.JoinAliance + "_" + CUserProfile.UserName, false);
			ViewLeague viewLeague = UINodeManager.Instance.ShowUINodes<ViewLeague>(UIMANAGE_MUTEX.UIMANAGE_ViewLeague, UIManager.Instance.m_anchorCenter.transform, 5f, 0f, 0f, false, null);
			viewLeague.SetViewLeague(LeaguePanelType.Type_Information);
		});
	}

	private void OnPublicBtnClick()
	{
		LMAliancePublic publicView = UINodeManager.Instance.ShowUINodes<LMAliancePublic>(UIMANAGE_MUTEX.UIMANAGE_LMAliancePublic, UIManager.Instance.m_anchorCenter.transform, 5f, 0f, 0f, false, null);
		publicView.InitData(this.AlianceData.allianceId, 0u);
	}

	private void OnDisable()
	{
	}

	private void OnEnable()
	{
		// Labels are filled only when the cell is enabled after Init has set the data; an enable
		// before Init leaves them untouched.
		if (this.AlianceData == null)
		{
			return;
		}
		// Tag in brackets then name, e.g. tag "ABC" and name "Wolves" give "[ABC] Wolves".
		this.Lab_AlianceName.text = string.Concat(new object[]
		{
			"[",
			this.AlianceData.basic.tag,
			"] ",
			this.AlianceData.basic.name
		});
		this.Lab_Power.text = this.AlianceData.power.ToString();
		// Member count over capacity, e.g. 12 members of 50 shows "12/50".
		this.Label_PeopleNumber.text = string.Concat(new object[]
		{
			this.AlianceData.members,
			"/",
			this.AlianceData.maxMembers
		});
		this.Lab_GiftLeve.text = string.Format(LanguageString.String("alliance_info_002"), this.AlianceData.giftLevel);
		this.AlianceIcon.transform.GetChild(0).GetComponent<UISprite>().spriteName = LMAlianceIcon.GetNameByType(1, this.AlianceData.basic.logoTotem);
		// The background key joins base and colour as base * 10 + colour, e.g. base 3 and colour 2
		// give 32.
		this.AlianceIcon.spriteName = LMAlianceIcon.GetNameByType(2, (int)(this.AlianceData.basic.logoBase * 10u + this.AlianceData.basic.logoColor));
		// int.Parse throws if the language field is not a whole number; a missing table row leaves
		// the language label as it was.
		LeagueLanguageData languageRow = TableTool.GetTableDataRow<LeagueLanguageData>(TableType.LeagueLanguage, int.Parse(this.AlianceData.basic.language));
		if (languageRow != null)
		{
			this.Label_Langune.text = LanguageString.GetLang(languageRow.language);
		}
	}

	/// <summary>
	/// Branches are tried in order: cell type 2 first, then a pending application, then joinType 0
	/// (direct join) or 1 (apply). Any other joinType leaves the action button's handler unchanged.
	/// The info button gets its handler in every case.
	/// </summary>
	public void RefreshBtnState()
	{
		if (this.cell_type == 2)
		{
			EventDelegate.Add(this.m_ApplyAliance_btn.onClick, new EventDelegate.Callback(this.OnCancelApplyBtnClick));
			this.m_ApplyAliance_btn.normalSprite = "Btn_12";
			this.m_Btn_lable.LanguageKey = "alliance_join_020";
		}
		else if (GlobalData.RoleData.LMAlianceControler.GetApplyById(this.AlianceData.allianceId) != null)
		{
			// Both handlers are taken off, so pressing the button while an application is pending
			// starts no request.
			EventDelegate.Remove(this.m_ApplyAliance_btn.onClick, new EventDelegate.Callback(this.OnApplyBtnClick));
			EventDelegate.Remove(this.m_ApplyAliance_btn.onClick, new EventDelegate.Callback(this.OnJoinBtnClick));
			this.m_ApplyAliance_btn.normalSprite = "lianmeng_img_btn3";
			this.m_Btn_lable.LanguageKey = "alliance_join_013";
			this.m_Btn_lable.text = LanguageString.GetLang("alliance_join_013");
		}
		else if (this.AlianceData.joinType == 0u)
		{
			EventDelegate.Add(this.m_ApplyAliance_btn.onClick, new EventDelegate.Callback(this.OnJoinBtnClick));
			this.m_ApplyAliance_btn.normalSprite = "Btn_12";
			this.m_Btn_lable.LanguageKey = "alliance_join_014";
			this.m_Btn_lable.text = LanguageString.GetLang("alliance_join_014");
		}
		else if (this.AlianceData.joinType == 1u)
		{
			EventDelegate.Add(this.m_ApplyAliance_btn.onClick, new EventDelegate.Callback(this.OnApplyBtnClick));
			this.m_ApplyAliance_btn.normalSprite = "Btn_13";
			this.m_Btn_lable.LanguageKey = "alliance_join_012";
			this.m_Btn_lable.text = LanguageString.GetLang("alliance_join_012");
		}
		EventDelegate.Add(this.m_AlianceInfor_btn.onClick, new EventDelegate.Callback(this.OnPublicBtnClick));
	}

	/// <summary>
	/// Leaves OnRefresh unset and cell_type at whatever value it already holds.
	/// </summary>
	public void Init(alliance.AllianceSimpleInfo data)
	{
		this.AlianceData = data;
		this.RefreshBtnState();
	}

	public void Init(alliance.AllianceSimpleInfo data, System.Action onRefresh, int cell_type_data)
	{
		this.AlianceData = data;
		this.OnRefresh = onRefresh;
		this.cell_type = cell_type_data;
		this.RefreshBtnState();
	}

	private void OnCancelApplyBtnClick()
	{
		// Only the confirm path, through SureCallBack, sends the cancel request.
		ViewSureOption.ShowSureOption(new System.Action(this.SureCallBack), null, LanguageString.String("alliance_join_021"), LanguageString.String("TS_tip_009"), LanguageString.String("Button_000"), LanguageString.String("JZui_006"), false);
	}

	private void SureCallBack()
	{
		alliance.AllianceReq message = new alliance.AllianceReq
		{
			allianceId = this.AlianceData.allianceId
		};
		Global.SendData<alliance.AllianceReq>(message, TCPGameServerCmds.LM_CANCEL_APPLY_JOIN, delegate(SocketConnectEventArgs e)
		{
			alliance.AllianceResp allianceResp = DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
			if (allianceResp.statusCode == 0u)
			{
				GlobalData.RoleData.LMAlianceControler.DeletApplyItem(this.AlianceData);
				// OnRefresh is only set by the three-argument Init, so this path needs that
				// overload.
				this.OnRefresh();
			}
		});
	}

	private void CancelCallBack()
	{
		alliance.AllianceReq message = new alliance.AllianceReq
		{
			allianceId = this.AlianceData.allianceId
		};
		// Sends the same cancel command but calls OnRefresh whatever the reply says.
		Global.SendData<alliance.AllianceReq>(message, TCPGameServerCmds.LM_CANCEL_APPLY_JOIN, delegate(SocketConnectEventArgs e)
		{
			this.OnRefresh();
		});
	}
}
