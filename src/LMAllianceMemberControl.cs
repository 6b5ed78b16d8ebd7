/*
 * Popup of actions on one alliance member: view profile, write mail, change rank, kick, and either
 * hand over leadership or replace the leader. InitData stores the member and the owner's refresh
 * callback, then RefreshView sets the name and rank icon and wires the buttons. Rank checks use
 * the viewer's own alliance record in GlobalData, with 5 as the leader rank. Network actions send
 * an AllianceReq, hide this popup and call OnRefresh on success so the owner can reload its list.
 */
using Network;
using System;
using UnityEngine;

internal class LMAllianceMemberControl : PopupPanel
{
	private Transform tr;

	private alliance.AllianceMemberInfo m_member;

	public UILabel m_Name_all;

	public UILabel m_Title_Label;

	public UIButton m_PersonInfor_Btn;

	public UIButton m_SendMail_Btn;

	public UIButton m_UpORDown_Btn;

	public UIButton m_GoOutAliance_Btn;

	public UISprite m_Icon_rank;

	public UIButton m_KillTheMger_Btn;

	private System.Action OnRefresh;

	/// <summary>
	/// Must run before any button is used; the member and callback are later passed on to the rank
	/// popup.
	/// </summary>
	public void InitData(alliance.AllianceMemberInfo member, System.Action onRefresh)
	{
		this.m_member = member;
		this.OnRefresh = onRefresh;
		this.RefreshView();
	}

	private void RefreshView()
	{
		this.m_Name_all.text = this.m_member.name;
		// Rank 3, for instance, gives sprite "jibie_3".
		this.m_Icon_rank.spriteName = "jibie_" + this.m_member.rank;
		this.InitTheBtnClick();
	}

	private void Awake()
	{
		this.tr = base.transform;
	}

	/// <summary>
	/// Handlers are added again each time RefreshView runs.
	/// </summary>
	private void InitTheBtnClick()
	{
		EventDelegate.Add(this.m_PersonInfor_Btn.onClick, new EventDelegate.Callback(this.OnPersonInforBtnClick));
		EventDelegate.Add(this.m_SendMail_Btn.onClick, new EventDelegate.Callback(this.OnSendMailBtnClick));
		EventDelegate.Add(this.m_UpORDown_Btn.onClick, new EventDelegate.Callback(this.OnUpORDownBtnClick));
		EventDelegate.Add(this.m_GoOutAliance_Btn.onClick, new EventDelegate.Callback(this.OnGoOutAlianceBtnClick));
		// Shown by default, then: a leader viewer gets hand-over; a non-leader viewing a
		// non-leader gets no button; a non-leader viewing the leader gets the replace action.
		this.m_KillTheMger_Btn.gameObject.SetActive(true);
		// Rank 5 is treated as leader: a leader viewing a member gets the hand-over action.
		if (GlobalData.RoleData.my_AllianceUserInfo != null && GlobalData.RoleData.my_AllianceUserInfo.rank == 5u)
		{
			this.m_KillTheMger_Btn.gameObject.SetActive(true);
			EventDelegate.Add(this.m_KillTheMger_Btn.onClick, new EventDelegate.Callback(this.OnChangeLeaaderBtnClick));
			this.m_KillTheMger_Btn.transform.GetChild(0).GetComponent<UILabel>().text = LanguageString.GetLang("mail_subtitle_4009");
		}
		else if (this.m_member.rank != 5u)
		{
			this.m_KillTheMger_Btn.gameObject.SetActive(false);
		}
		else if (this.m_member.rank == 5u)
		{
			EventDelegate.Add(this.m_KillTheMger_Btn.onClick, new EventDelegate.Callback(this.OnKillTheMgerBtnClick));
			this.m_KillTheMger_Btn.transform.GetChild(0).GetComponent<UILabel>().text = LanguageString.GetLang("alliance_function_028");
		}
	}

	public override void Start()
	{
		base.Start();
	}

	public void OnPersonInforBtnClick()
	{
		ViewRoleInfo.ShowView(this.m_member.uid);
	}

	public void OnSendMailBtnClick()
	{
		ViewWriteMail.ShowViewWriteMail(false, this.m_member.name, string.Empty, true);
	}

	public void OnUpORDownBtnClick()
	{
		// Same rule as kicking: the viewer needs rank 3 or more and strictly above the target.
		// E.g. 4 against 4 is refused, 4 against 3 is allowed, and both refusals show the same
		// message.
		if (GlobalData.RoleData.my_AllianceUserInfo.rank < 3u)
		{
			ViewMessagePanel.Instance.ShowMessage(LanguageString.GetLang("alliance_function_042"));
			return;
		}
		if (GlobalData.RoleData.my_AllianceUserInfo.rank <= this.m_member.rank)
		{
			ViewMessagePanel.Instance.ShowMessage(LanguageString.GetLang("alliance_function_042"));
			return;
		}
		LMMemberLeveUpDown rankPopup = UINodeManager.Instance.ShowUINodes<LMMemberLeveUpDown>(UIMANAGE_MUTEX.UIMANAGE_LMMemberLeveUpDown, UIManager.Instance.m_anchorCenter.transform, 5f, 0f, 0f, false, null);
		rankPopup.Init(this.m_member, this.OnRefresh);
		UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMAllianceMemberControl, 5f);
	}

	public void OnGoOutAlianceBtnClick()
	{
		if (GlobalData.RoleData.my_AllianceUserInfo.rank < 3u)
		{
			ViewMessagePanel.Instance.ShowMessage(LanguageString.GetLang("alliance_function_042"));
			return;
		}
		if (GlobalData.RoleData.my_AllianceUserInfo.rank <= this.m_member.rank)
		{
			ViewMessagePanel.Instance.ShowMessage(LanguageString.GetLang("alliance_function_042"));
			return;
		}
		// Runs only after confirmation; the request names the viewer's own alliance and the
		// target's uid.
		System.Action onSure = delegate
		{
			alliance.AllianceReq message = new alliance.AllianceReq
			{
				allianceId = GlobalData.RoleData.my_AllianceUserInfo.allianceId,
				targetUid = this.m_member.uid
			};
			// The popup closes on any reply; the kick notice is posted and the list refreshes on
			// status 0 alone.
			Global.SendData<alliance.AllianceReq>(message, TCPGameServerCmds.LM_KICK_USER, delegate(SocketConnectEventArgs e)
			{
				UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMAllianceMemberControl, 5f);
				alliance.AllianceResp allianceResp = DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
				if (allianceResp.statusCode == 0u)
				{
					LMChatController.Instance.SendSysTemString((int)LMChatViewCellSys_Type.KillOut + "_" + this.m_member.name, false);
					this.OnRefresh();
				}
			});
		};
		System.Action onCancel = delegate
		{
		};
		ViewSureOption.ShowSureOption(onSure, onCancel, StringUtils.Format(LanguageString.GetLang("alliance_function_046"), this.m_member.name), LanguageString.GetLang("alliance_function_020"), string.Empty, string.Empty, false);
	}

	/// <summary>
	/// Sends only the target uid. On status 0 the viewer's local rank becomes 5, making them
	/// leader; any other status shows an error. The popup is hidden right after sending, without
	/// waiting for the reply.
	/// </summary>
	public void OnKillTheMgerBtnClick()
	{
		alliance.AllianceReq message = new alliance.AllianceReq
		{
			targetUid = this.m_member.uid
		};
		Global.SendData<alliance.AllianceReq>(message, TCPGameServerCmds.LM_KILL_THE_BOSS, delegate(SocketConnectEventArgs e)
		{
			alliance.AllianceResp allianceResp = DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
			if (allianceResp.statusCode == 0u)
			{
				GlobalData.RoleData.my_AllianceUserInfo.rank = 5u;
				this.OnRefresh();
			}
			else
			{
				ViewMessagePanel.Instance.ShowMessage(LanguageString.GetLang("alliance_function_033"));
			}
		});
		UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMAllianceMemberControl, 5f);
	}

	public void OnChangeLeaaderBtnClick()
	{
		alliance.AllianceReq message = new alliance.AllianceReq
		{
			targetUid = this.m_member.uid
		};
		// On status 0 the new leader is announced in alliance chat and the viewer's own rank drops
		// to 4. The popup closes without waiting for the reply.
		Global.SendData<alliance.AllianceReq>(message, TCPGameServerCmds.LM_TRANSAFE_LEAFERSHIP, delegate(SocketConnectEventArgs e)
		{
			alliance.AllianceResp allianceResp = DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
			if (allianceResp.statusCode == 0u)
			{
				LMChatController.Instance.SendSysTemString((int)LMChatViewCellSys_Type.NewLeader + "_" + this.m_member.name, false);
				GlobalData.RoleData.my_AllianceUserInfo.rank = 4u;
				this.OnRefresh();
			}
		});
		UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMAllianceMemberControl, 5f);
	}
}
