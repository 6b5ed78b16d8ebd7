/*
 * Fills the right-hand info block for one hero: name, title, might, level, rank and attribute
 * sprites, an experience bar and a preview label. InitData stores the table row and hero record.
 * It redraws at once only if refresh is requested or the object has been enabled before. OnEnable
 * and Start both redraw from whatever was stored.
 */
using System;
using UnityEngine;

/// <summary>
/// 右方属性区
/// <para>包括等级、名称</para>
/// <para>军阶、属性</para>
/// 经验显示
/// </summary>
public class ViewHeroDetailBaseInfo : MonoBehaviour
{
    private UILabel _labLev;
    private UILabel _labName;
    private UILabel _labNickName;
    private UILabel _labMight;
    private UILabel _tagMight;
    private UISlider _barHeroExp;
    private UILabel _labExp;
    private UISprite _sprRank;
    private UISprite _sprType;
    private UILabel _labPreview;

    public RpgHeroData ClientData;
    public common.UserHero UserHeroData;

    /// <summary>
    /// Set on the first OnEnable and never reset on disable, so after the first enable every
    /// InitData redraws.
    /// </summary>
    private bool isEnabled;//物体是否启动已启动

    void Awake()
    {
        _labLev = TsTools.FindChildCom<UILabel>(transform, "Lab_Lev");
        _labMight = TsTools.FindChildCom<UILabel>(transform, "Lab_Might");
        _labName = TsTools.FindChildCom<UILabel>(transform, "Lab_Name");
        _labNickName = TsTools.FindChildCom<UILabel>(transform, "Lab_NickName");
        _barHeroExp = TsTools.FindChildCom<UISlider>(transform, "Bar_Exp");
        _labExp = TsTools.FindChildCom<UILabel>(transform, "Lab_Exp");
        _sprRank = TsTools.FindChildCom<UISprite>(transform, "Spr_Rank");
        _sprType = TsTools.FindChildCom<UISprite>(transform, "Spr_Type");
        _labPreview = TsTools.FindChildCom<UILabel>(transform, "Lab_Preview");
    }

    void OnEnable()
    {
        isEnabled = true;
        Refresh();
    }

    public void InitData(RpgHeroData client, common.UserHero userHero, bool refresh = false)
    {
        ClientData = client;
        UserHeroData = userHero;
        // Before the first enable the data is only stored, and OnEnable or Start draws it later.
        if (refresh || isEnabled)
        {
            Refresh();
        }
    }



    public void Refresh()
    {
        // Nothing is drawn until both the table row and the hero record are set.
        if (ClientData == null || UserHeroData == null)
        {
            return;
        }
        _labName.text = LanguageString.GetLang(ClientData.name);
        _labNickName.text = LanguageString.GetLang(ClientData.title);
        _labMight.text = LanguageString.GetLang("YXty_004") + GlobalData.GetHeroMight(UserHeroData);
        _labLev.text = UserHeroData.level.ToString();
        _sprRank.spriteName = UserHeroData.rank.ToString();
        _sprType.spriteName = "Attrib_" + UserHeroData.ClientData.attributeType;
        // At the maximum level the bar and label are hidden instead of showing progress toward a
        // next level.
        if (UserHeroData.level == UserHeroManager.MaxLev)
        {
            _barHeroExp.gameObject.SetActive(false);
            _labExp.gameObject.SetActive(false);
        }
        else
        {
            _barHeroExp.gameObject.SetActive(true);
            _labExp.gameObject.SetActive(true);
            Int64 needExp = UserHeroManager.GetUpLevNeedExp(UserHeroData.level);
            _labExp.text = UserHeroData.heroExp + " / " + needExp + " Exp";
            // Multiplying by 1f makes the division floating point; integer division would give 0
            // until the bar is full. Example: 150 exp out of 600 needed shows "150 / 600 Exp" and
            // sets the bar to 0.25.
            _barHeroExp.value = UserHeroData.heroExp * 1f / needExp;
        }
        // Reads the static flag, so it follows the mode of the most recent ViewHeroDetail.Init.
        _labPreview.text = ViewHeroDetail.Preview ? LanguageString.GetLang("legion_ui_003") : string.Empty;
    }

    void Start()
    {
        Refresh();
    }
}
