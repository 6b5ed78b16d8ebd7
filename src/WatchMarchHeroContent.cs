/*
 * Fills one hero slot of a march view from client hero data and server hero data. How much is
 * shown depends on the lev argument: the rank, quality and lead-type icons and the real hero level
 * appear only above the thresholds in Init.
 */
using CombatPrototype.Model.Battle;
using common;
using UnityEngine;

public class WatchMarchHeroContent : MonoBehaviour
{
    public UISprite SprPhotoIcon;
    public UISprite Spr_RankBg;
    public UISprite Spr_RankLevel;
    public UISprite Spr_Quality;
    public UILabel Lab_Lev;
    public UISprite Spr_LeadType;
    private UserHero DataHero;
    public RpgHeroData ClientData;
    public Transform TsRank;
    /// <summary>
    /// The tiers are lev below 19 (level shown with the "?" text), 19 to 22 (real level), and 23 or
    /// more (also rank, quality and lead type). userHero is read only when lev is 19 or more.
    /// </summary>
    public void Init(RpgHeroData data, UserHero userHero,int lev)
    {
        ClientData = data;
        DataHero = userHero;
        if (lev < 19)
        {
            TsRank.gameObject.SetActive(false);
            Spr_Quality.spriteName = "0";
            Spr_LeadType.gameObject.SetActive(false);
            Lab_Lev.text = LanguageString.GetLang("YXty_005") + LanguageString.GetLang("?");
        }
        else if (lev >= 19 && lev < 23)
        {
            TsRank.gameObject.SetActive(false);
            Spr_Quality.spriteName = "0";
            Spr_LeadType.gameObject.SetActive(false);
            Lab_Lev.text = LanguageString.GetLang("YXty_005") + DataHero.level;

        }
        else
        {
            TsRank.gameObject.SetActive(true);
            Spr_Quality.spriteName = DataHero.quality.ToString();
            Spr_LeadType.gameObject.SetActive(true);
            // corpsType is shifted down by one and padded to three digits, for example corpsType 2
            // gives the key "SBtype_001".
            Spr_LeadType.spriteName = LanguageString.GetLang("SBtype_" + (ClientData.corpsType - 1).ToString("000"));
            Lab_Lev.text = LanguageString.GetLang("YXty_005") + DataHero.level;
        }
        // The portrait is set in every tier.
        SprPhotoIcon.spriteName = ClientData.icon;
        
    }

    void Awake()
    {

    }

    void Start()
    {

    }


   


}
