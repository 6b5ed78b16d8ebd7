/*
 * Fills one row of the diplomatic board from an AllianceComment with the alliance tag and name,
 * the author, the text and a formatted time, and opens that alliance's public panel when its
 * button is clicked.
 */
using UnityEngine;
using alliance;

public class LMAlianceDiplomaticCell : MonoBehaviour
{

    private Transform tr;
    public UILabel Lab_AlianceName;
    public UILabel Lab_AlianceNickName;
    public UILabel Lab_AlianceMain;
    public UILabel Lab_Time;
	public UISprite ALiance_huizhang;

    public UIButton Change_btn;
	public UIButton Aliance_btn;
	public UIButton User_Btn;
    AllianceComment ALianceCommentData;
    void Awake()
    {
        tr = transform;
        EventDelegate.Add(Change_btn.onClick, OnChange_btnClick);
        EventDelegate.Add(User_Btn.onClick, OnUser_BtnClick);
        EventDelegate.Add(Aliance_btn.onClick, OnAliance_btnClick);
    }
    void OnEnable()
    {
    }

    void OnDisable()
    {
    }


    void OnChange_btnClick()
    {
       
    }

    void OnUser_BtnClick()
    {
      

    }

    void OnAliance_btnClick()
    {

        LMAliancePublic theDlg = UINodeManager.Instance.ShowUINodes<LMAliancePublic>(UIMANAGE_MUTEX.UIMANAGE_LMAliancePublic, UIManager.Instance.m_anchorCenter.transform);
        // Uses the comment stored by Init, so Init must run before this button is clicked.
        theDlg.InitData(ALianceCommentData.allianceId, 1);
        
    }
	
    public void Init(AllianceComment data)
    {
		// On null data the method only logs, and keeps the labels and the stored comment it
		// already had.
		if (data == null)
		{
			Debug.Log("没有数据");
			return;
		}

        ALianceCommentData = data;

        if (ALianceCommentData.allianceId != 0 && ALianceCommentData.allianceInfo != null)
        {
            // E.g. tag ABC and name Foo show as "[ABC]Foo"; the name is blank when the alliance ID
            // is 0 or no alliance info came with the comment.
            Lab_AlianceName.text = "[" + ALianceCommentData.allianceInfo.tag + "]" + ALianceCommentData.allianceInfo.name;
        }
        else
        {
            Lab_AlianceName.text = string.Empty;
        }
        this.Lab_AlianceNickName.text = ALianceCommentData.userName;
        this.Lab_AlianceMain.text = ALianceCommentData.commentText;

        this.Lab_Time.text = TimeUtil.ConverIntToDateTime(ALianceCommentData.commentTime).ToString("yyyy/MM/dd HH:mm");
    }
}
