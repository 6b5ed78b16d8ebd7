/*
 * Shows an alliance's diplomatic message board. SetInistData stores the alliance ID, and
 * InitScrByData requests the comment list, clears the grid and builds one cell per comment under
 * m_gridTr. Awake compares the citadel level with a configured level to decide whether posting is
 * available; if the level is too low, no click handlers are attached and the input label shows a
 * requirement notice instead. Both posting routes send LM_POST_ALIANCE_Diplomatic and reload the
 * list on status 0, and OnDisable destroys the built rows.
 */
using System;
using UnityEngine;
using alliance;
using System.Runtime.CompilerServices;
class LMAlianceDiplomatic : PopupPanel
{
	public Transform m_gridTr;
	/// <summary>
	/// Template row cloned once per comment; it must carry a BoxCollider, whose height sets row
	/// spacing, and an LMAlianceDiplomaticCell.
	/// </summary>
	public Transform m_AlianceItemCopy;
	private Transform tr;
	public UIScrollView m_ScrollView;
	public UIButton m_InPut;
	public UILabel m_LabInPut;
	public UIButton m_OkChangCliack;
	/// <summary>
	/// Alliance whose board is shown and posted to; only SetInistData sets it, so it stays 0 until
	/// that call.
	/// </summary>
	private int m_AlianceId;
	void Awake()
	{
		tr = transform;
		DataConfigData createLevelConfig = TableTool.GetTableDataRow<DataConfigData>(TableType.ConstantData, "league_create_level");
		int openLev = System.Convert.ToInt32(createLevelConfig.value);
		CBuilding myCBuilding = CBuildingManage.GetUserCBuildingByType(CObjectType.CObjectType_Citadel);
		// The last two digits of the building ID are its level, e.g. an ID ending in 12 gives
		// level 12.
		int citadelLevel = myCBuilding.m_buildID % 100;
		// The threshold is one below the configured value: with a config value of 10, levels 0 to
		// 8 are locked and the notice shows 9.
		if (citadelLevel < openLev - 1)
		{
			m_LabInPut.LanguageKey = string.Empty;
			m_LabInPut.text = string.Format(LanguageString.GetLang("alliance_message_001"), openLev - 1);
			m_LabInPut.color = Color.white;
			m_OkChangCliack.normalSprite = "Btn_16";
		}
		else
		{
			// Handlers are attached only here, so in the locked state both buttons do nothing.
			EventDelegate.Add(m_OkChangCliack.onClick, OnSendBtnClick);
			EventDelegate.Add(m_InPut.onClick, OnInputBtnClick);
		}
	}
	public void SetInistData(int AlianceID)
	{
		m_AlianceId = AlianceID;
		InitScrByData();
	}
	void OnInputBtnClick()
	{
		// The entered text replaces the label and is posted at once; an empty entry stops before
		// any request is sent, leaving the label empty.
		Action<string> okCallback = (string str) =>
		{
			m_LabInPut.text = str;
			if (m_LabInPut.text == string.Empty)
				return;
			AllianceReq senddata = new AllianceReq();
			senddata.allianceId = m_AlianceId;
			senddata.strParam = m_LabInPut.text;
			Global.SendData<alliance.AllianceReq>(senddata, Network.TCPGameServerCmds.LM_POST_ALIANCE_Diplomatic,
			(Network.SocketConnectEventArgs e) =>
			{
				AllianceResp resp = Network.DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
				if (resp.statusCode == 0)
				{
					m_LabInPut.text = string.Empty;
					InitScrByData();
				}
			});
		};

		Action cancelCallback = () =>
		{

		};

		ViewInputStr.ShowInputOption(okCallback, cancelCallback, m_LabInPut.text, LanguageString.GetLang("alliance_info_007"));
	}

	void OnSendBtnClick()
	{
		// Ignores an empty label and a label equal to the localized chat_basic_011 text.
		if (m_LabInPut.text == string.Empty || m_LabInPut.text == LanguageString.GetLang("chat_basic_011"))
			return;
       
		AllianceReq senddata = new AllianceReq();
		senddata.allianceId = m_AlianceId;
		senddata.strParam = m_LabInPut.text;
		Global.SendData<alliance.AllianceReq>(senddata, Network.TCPGameServerCmds.LM_POST_ALIANCE_Diplomatic,
		(Network.SocketConnectEventArgs e) =>
		{
			AllianceResp resp = Network.DataHelper.BytesToObject<alliance.AllianceResp>(e.bytesData, 0, e.bytesSize);
			if (resp.statusCode == 0)
			{
				m_LabInPut.text = string.Empty;
				InitScrByData();
			}
		});
	}

    void OnEnable()
    {
       
    }

    void InitScrByData()
    {
        AllianceReq senddata = new AllianceReq();
        senddata.allianceId = m_AlianceId;
        Global.SendData<alliance.AllianceReq>(senddata, Network.TCPGameServerCmds.LM_GET_ALIANCE_Diplomatic,
        (Network.SocketConnectEventArgs e) =>
        {
            AllianceCommentResp resp = Network.DataHelper.BytesToObject<alliance.AllianceCommentResp>(e.bytesData, 0, e.bytesSize);
            int rowIndex = 0;
            // Destroyed rows stay until the end of the frame, so placement counts with rowIndex
            // rather than the grid's child count.
            ClearAllChild();
            // The row for comment n sits n row heights below the grid origin, e.g. with a collider
            // height of 100 the third row is at y = -200.
            foreach (AllianceComment oneData in resp.commentList)
            {
                Transform row = CopyItem(m_gridTr, m_AlianceItemCopy);
				//取得copy对象的宽高
				var trCopyBoxSize = row.GetComponent<BoxCollider>().size;
				float trCopyBoxH = trCopyBoxSize.y;
				//使用copy对象的宽高进行位置配置
				row.localPosition = new Vector3(0, -trCopyBoxH * rowIndex, 0);

                LMAlianceDiplomaticCell cell = row.GetComponent<LMAlianceDiplomaticCell>();
				cell.Init(oneData);
				row.gameObject.SetActive(true);
				cell.gameObject.SetActive(true);
				
				rowIndex++;
            }
            // Called after all rows are placed so the scroll view fits the new content.
            m_ScrollView.ResetPosition();
        });
    }

    public override void Close()
    {
        base.Close();
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_LMAlianceDiplomatic, 5);
    }

    void OnDisable()
    {
        ClearAllChild();
    }

    private Transform CopyItem(Transform parent, Transform childTr)
    {
        Transform child = UnityEngine.Object.Instantiate(childTr);
        GlobalData.AddChild(parent, child, false, -1);
        return child;
    }

    /// <summary>
    /// Destroy only takes effect at the end of the frame, so childCount does not shrink while this
    /// loop runs and every child is reached.
    /// </summary>
    void ClearAllChild()
    {
        if (m_gridTr == null)
            return;
        for (int i = 0; i < m_gridTr.transform.childCount; i++)
        {
			UnityEngine.Object.Destroy(m_gridTr.transform.GetChild(i).gameObject);
        }
    }
}
