/*
 * Context popup for one alliance chat message, offering the sender's profile, a jump to a shared
 * map point, copying the text, blocking or unblocking, reporting and closing. Awake finds the
 * buttons by child name and wires them, InitData fills the labels from the message and optional
 * point, and Start fetches the blacklist so UpdateView can label the block button. Every action
 * ends by hiding this popup through LeaveView, except block, which relabels in place.
 */
using Network;
using System;
using UnityEngine;

internal class LMChatLittleView : PopupPanel
{
	private UIButton Chat_Name;

	private UIButton Chat_Go;

	private UIButton Chat_Copy;

	private UIButton Chat_FengSuo;

	private UIButton Chat_GiveUp;

	private UIButton Chat_GoOut;

	private UIButton BG;

	/// <summary>
	/// Both are set by InitData; the handlers read them without null checks.
	/// </summary>
	private chat.ChatMessage m_ChatMessage;

	private PointData m_PointData;

	public LMChatLittleView()
	{
	}

	public void InitData(chat.ChatMessage chatMessage, PointData pointData)
	{
		this.m_ChatMessage = chatMessage;
		this.m_PointData = pointData;
		// A null message is still stored, and the labels keep their previous text.
		if (this.m_ChatMessage == null)
		{
			return;
		}
		this.Chat_Name.transform.GetChild(0).GetComponent<UILabel>().text = this.m_ChatMessage.sender.name;
		if (pointData != null)
		{
			this.Chat_Go.gameObject.SetActive(true);
			// E.g. point K 1, X 200, Y 300 gives "<ZJMdl_011 text> K:1 X:200 Y:300".
			this.Chat_Go.transform.GetChild(0).GetComponent<UILabel>().text = string.Concat(new object[]
			{
				LanguageString.String("ZJMdl_011"),
				" K:",
				pointData.K,
				" X:",
				pointData.X,
				" Y:",
				pointData.Y
			});
		}
		else
		{
			this.Chat_Go.gameObject.SetActive(false);
		}
		this.Chat_Copy.transform.GetChild(0).GetComponent<UILabel>().text = LanguageString.String("chat_basic_014");
		this.Chat_GiveUp.transform.GetChild(0).GetComponent<UILabel>().text = LanguageString.String("chat_basic_017");
		// On the player's own message the block and report buttons are hidden.
		bool isOwnMessage = GlobalData.m_userInfo.userID == chatMessage.sender.uid;
		this.Chat_FengSuo.gameObject.SetActive(!isOwnMessage);
		this.Chat_GiveUp.gameObject.SetActive(!isOwnMessage);
	}

	private void Awake()
	{
		this.Chat_Name = TsTools.FindChildCom<UIButton>(base.transform, "Chat_Name");
		this.Chat_Go = TsTools.FindChildCom<UIButton>(base.transform, "Chat_Go");
		this.Chat_Copy = TsTools.FindChildCom<UIButton>(base.transform, "Chat_Copy");
		this.Chat_FengSuo = TsTools.FindChildCom<UIButton>(base.transform, "Chat_FengSuo");
		this.Chat_GiveUp = TsTools.FindChildCom<UIButton>(base.transform, "Chat_GiveUp");
		this.Chat_GoOut = TsTools.FindChildCom<UIButton>(base.transform, "Chat_GoOut");
		this.BG = TsTools.FindChildCom<UIButton>(base.transform, "BG");
		this.InitTheBtnClick();
	}

	/// <summary>
	/// The blacklist reply relabels the block button through UpdateView, as the block reply does.
	/// </summary>
	private void Start()
	{
		ChatController.getInstance().GetBlackList(new System.Action(this.UpdateView));
	}

	private void InitTheBtnClick()
	{
		EventDelegate.Add(this.BG.onClick, new EventDelegate.Callback(this.LeaveView));
		EventDelegate.Add(this.Chat_Name.onClick, new EventDelegate.Callback(this.OnChat_NameBtnClick));
		EventDelegate.Add(this.Chat_Go.onClick, new EventDelegate.Callback(this.OnChat_GoBtnClick));
		EventDelegate.Add(this.Chat_Copy.onClick, new EventDelegate.Callback(this.OnChat_CopyBtnClick));
		EventDelegate.Add(this.Chat_FengSuo.onClick, new EventDelegate.Callback(this.OnChat_FengSuoBtnClick));
		EventDelegate.Add(this.Chat_GiveUp.onClick, new EventDelegate.Callback(this.OnChat_GiveUpBtnClick));
		EventDelegate.Add(this.Chat_GoOut.onClick, new EventDelegate.Callback(this.OnChat_GoOutBtnClick));
	}

	public void OnChat_NameBtnClick()
	{
		ViewUserInfo.ShowView(this.m_ChatMessage.sender.uid);
	}

	public void OnChat_GoBtnClick()
	{
		// With no world map loaded, the target is stored and the scene switches to the Kindom map;
		// otherwise the camera moves there directly. This popup and the chat view are then closed.
		if (WorldMap.Instance == null)
		{
			WorldMap.JumpWorldPos = new Vector3(this.m_PointData.X, this.m_PointData.Y, 0f);
			UIManager.Instance.ChangeToMap("Kindom", EmSceneState.Kindom, true);
		}
		else
		{
			WorldMap.Instance.MoveScreenToPointXY(this.m_PointData.X, this.m_PointData.Y, false);
		}
		this.LeaveView();
		// The chat view is looked up by its clone name under the centre anchor and skipped if
		// absent.
		LMChatView chatView = TsTools.FindChildCom<LMChatView>(UIManager.Instance.m_anchorCenter.transform, "LMChatView(Clone)");
		if (chatView != null)
		{
			chatView.Close();
		}
	}

	public void OnChat_CopyBtnClick()
	{
		LMChatView chatView = TsTools.FindChildCom<LMChatView>(UIManager.Instance.m_anchorCenter.transform, "LMChatView(Clone)");
		if (chatView != null)
		{
			chatView.SetSendText(this.m_ChatMessage.msg);
		}
		this.LeaveView();
	}

	public void OnChat_FengSuoBtnClick()
	{
		// Reads the state from LMChatController: op 1 if not blocked, op 2 if already blocked. The
		// reply's lists update both controllers before the relabel.
		bool blocked = LMChatController.Instance.CheckUserInBlackList(this.m_ChatMessage.sender.uid);
		OnReceiveServerMsgHandler handle = delegate(SocketConnectEventArgs e)
		{
			response.ChatBlacklistResp chatBlacklistResp = DataHelper.BytesToObject<response.ChatBlacklistResp>(e.bytesData, 0, e.bytesSize);
			LMChatController.Instance.UpdateBlackList(chatBlacklistResp.uids);
			ChatController.getInstance().UpdateBlackList(chatBlacklistResp.users);
			this.UpdateView();
		};
		request.ChatBlacklistReq chatBlacklistReq = new request.ChatBlacklistReq();
		chatBlacklistReq.op = 1u;
		chatBlacklistReq.uid = this.m_ChatMessage.sender.uid;
		if (blocked)
		{
			chatBlacklistReq.op = 2u;
		}
		Global.SendData<request.ChatBlacklistReq>(chatBlacklistReq, TCPGameServerCmds.CHAT_BLACK_LIST, handle);
	}

	public void OnChat_GiveUpBtnClick()
	{
		// The report goes out only on confirm, with sid fixed at 1. This popup hides right after
		// the dialog opens, and the report closure still uses the stored message.
		ViewSureOption.ShowSureOption(delegate
		{
			request.ChatReportReq message = new request.ChatReportReq
			{
				uid = this.m_ChatMessage.sender.uid,
				sid = 1u,
				name = this.m_ChatMessage.sender.name,
				content = this.m_ChatMessage.msg
			};
			Global.SendData<request.ChatReportReq>(message, TCPGameServerCmds.CHAT_REPORT, delegate(SocketConnectEventArgs e)
			{
				DataHelper.BytesToObject<response.ChatReportResp>(e.bytesData, 0, e.bytesSize);
			});
		}, delegate
		{
		}, string.Format(LanguageString.GetLang("chat_basic_019"), this.m_ChatMessage.sender.name), LanguageString.GetLang("chat_basic_018"), string.Empty, string.Empty, false);
		this.LeaveView();
	}

	private void UpdateView()
	{
		// Reads ChatController's list, whereas the block button handler checks LMChatController's.
		bool blocked = ChatController.getInstance().CheckUserInBlackList(this.m_ChatMessage.sender.uid);
		UILabel label = this.Chat_FengSuo.transform.Find("Label").GetComponent<UILabel>();
		if (blocked)
		{
			label.text = LanguageString.String("chat_basic_016");
		}
		else
		{
			label.text = LanguageString.String("chat_basic_015");
		}
	}

	public void OnChat_GoOutBtnClick()
	{
		this.LeaveView();
	}

	private void LeaveView()
	{
		UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMChatLittleView, 5f);
	}


}
