using UnityEngine;

/// <summary>
/// Shows how many units each side lost in a city battle, and the win or lose text, with a replay
/// button.
/// </summary>
public class ViewCityBattleResult : PopupPanel 
{
    UILabel               _labLeft;
    UILabel               _labRight;
    UILabel               _labDesc;
    UILabel                _labLeftName;
    UILabel               _labRightName;
    UIButton              _btnRepeat;
    public GameObject m_NormalNode;
    public GameObject m_GuideNode;
    /// <summary>
    /// Static so the replay button and IsSuccess can read the last fought battle.
    /// </summary>
    public static fight.FightReplayLog LastBattle;
    void Awake () 
    {
        _labLeft      = TsTools.FindChildCom<UILabel> (transform, "NormalNode/Top/Lab_LeftLoseNum");
        _labRight     = TsTools.FindChildCom<UILabel> (transform, "NormalNode/Top/Lab_RightLoseNum");
        _labDesc      = TsTools.FindChildCom<UILabel> (transform, "NormalNode/Lab_Desc");
        _labLeftName  = TsTools.FindChildCom<UILabel> (transform, "NormalNode/Top/Lab_LeftName");
        _labRightName = TsTools.FindChildCom<UILabel> (transform, "NormalNode/Top/Lab_RightName");
        _btnRepeat    = TsTools.FindChildCom<UIButton>(transform, "NormalNode/Btn_Repeat");
        UIButton btnClose = TsTools.FindChildCom<UIButton>(transform, "NormalNode/Btn_Close");
        EventDelegate.Add(btnClose.onClick, () =>
        {
            Close();
        });
        EventDelegate.Add(_btnRepeat.onClick, () =>
        {
            // The result panel is hidden before the replay starts.
            UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.CityBattleResult, 5.0f);
            CityBattleReplayManager.Replay(LastBattle);
        });
    }

    

    /// <summary>
    /// loseNum[0] holds the attackers' (ATTACK) losses and loseNum[1] the other side's, so the
    /// array needs at least two entries. The player's camp is always shown on the left. A win needs
    /// strictly fewer losses, so equal losses count as a failure. For example, ATTACK with {3, 5}
    /// shows 3 and 5 and wins. Returns the result and plays the matching sound.
    /// </summary>
    public bool Init(CORP_ATTACETYPE campType, int[] loseNum)
    {
        string successStr = LanguageString.String("PVEui_010");
        string failStr = LanguageString.String("PVEui_011");

        bool showSuccess = false;
        _labLeftName.text = LanguageString.GetLang("YJzb_015");
        _labRightName.text =LanguageString.GetLang( "YJzb_016");
        if (campType == CORP_ATTACETYPE.CORP_ATTACETYPE_ATTACK)
        {
            
            _labLeft.text = loseNum[0].ToString();
            _labRight.text = loseNum[1 ].ToString();
            showSuccess = loseNum[0] < loseNum[1];
            _labDesc.text = showSuccess ? successStr : failStr;
        }
        else
        {
            
            _labLeft.text = loseNum[1 ].ToString();
            _labRight.text = loseNum[0].ToString();
            showSuccess = loseNum[1] < loseNum[0];
            _labDesc.text = showSuccess ? successStr : failStr;
        }
        if (showSuccess)
        {
            SoundManager.Instance.PlaySound(SoundDefine.UICampaignSuccess);
        }
        else
        {
            SoundManager.Instance.PlaySound(SoundDefine.UICampaignFail);
        }
        return showSuccess;
    }

    /// <summary>
    /// Returns false when no battle is recorded. Only GLORIOUS_VICTORY counts as success.
    /// </summary>
    public static bool IsSuccess()
    {
        if (LastBattle == null)
        {
            return false;
        }
        return LastBattle.result == global::fight.FightResult.GLORIOUS_VICTORY;
    }
}
