/*
 * Runs a gold-priced action behind a confirmation dialog: UseDiamond stores the callbacks and
 * dialog texts, then either asks the player or runs the action at once. On confirmation the gold
 * balance is checked, and a shortfall opens a dialog whose button leads to the shop callback.
 * SilverNoEnough, DiamondNoEnough and AllianceNoEnough show standalone dialogs.
 */
using UnityEngine;
using System;

public class UseDiamondOption
{
    //钻石
    private int m_price;
    private string m_title = string.Empty;
    private string m_sure = string.Empty;
    private string m_cancel = string.Empty;

    private Action SureCallBack;
    private Action CancelCallBack;

    private Action GoToShopCallBack;

    /// <summary>
    /// Null or empty title, sure and cancel texts fall back to language keys. If the gold prompt is
    /// turned off in GlobalData, or the price is 0 or less, onSure runs immediately without a null
    /// check, so it must be non-null in that case.
    /// </summary>
    public void UseDiamond(int price, Action onSure, Action onCancel, Action GoToShop,string title="",string sure="",string cancel="")
    {
        m_price = price;
        m_title = IsValid(title) ? title : LanguageString.String("TS_tip_003");
        m_sure = IsValid(sure) ? sure : LanguageString.String("Button_000");
        m_cancel = IsValid(cancel) ? cancel : LanguageString.String("JZui_006");

        SureCallBack = onSure;
        CancelCallBack = onCancel;
        GoToShopCallBack = GoToShop;

        if (!GlobalData.DontPopSureOperationWithGold && m_price > 0)
        {
            string content = StringUtils.Format(LanguageString.String("TS_tip_001"), price);
            ViewSureOption.ShowSureOption(BuyUseConfirmCallBack, CancelBuyUseCallBack, content, m_title, m_sure, m_cancel,true);
        }
        else
        {
            SureCallBack();
        }
    }

    void BuyUseConfirmCallBack()
    {
        // Gold is compared with the price when the player confirms, not when the dialog opened.
        if (GlobalData.Resource.gold >= m_price)
        {
            if (SureCallBack != null)
            {
                SureCallBack();
            }
        }
        else
        {
            DiamondNoEnough(GoToShopCallBack);
        }
    }

    public void SilverNoEnough(Action GoToShop)
    {
        // Replaces GoToShopCallBack, which GoBuyGoldCallBack invokes when the dialog button is
        // pressed; DiamondNoEnough does the same.
        GoToShopCallBack = GoToShop;

        ViewSureOption.ShowSureOption(GoBuyGoldCallBack, LanguageString.String("scout_006"), LanguageString.String("scout_005"), LanguageString.String("button_go"), null,false);
    }

    public void DiamondNoEnough(Action GoToShop)
    {
        GoToShopCallBack = GoToShop;

        ViewSureOption.ShowSureOption(GoBuyGoldCallBack,  LanguageString.String("button_desc_001"), LanguageString.String("button_need_money"), LanguageString.String("button_go"), null,false);
    }

    public void AllianceNoEnough()
    {
        ViewSureOption.ShowSureOption(null, LanguageString.String("BB_title_007"), LanguageString.String("TS_tip_003"), LanguageString.String("Button_000"), null);
    }

    void CancelBuyUseCallBack()
    {
        if (CancelCallBack != null)
        {
            CancelCallBack();
        }
    }
    void GoBuyGoldCallBack()
    {
        if (GoToShopCallBack != null)
        {
            GoToShopCallBack();
        }
    }
    /// <summary>
    /// True only for a non-null, non-empty string.
    /// </summary>
    private bool IsValid(string text)
    {
        return !string.IsNullOrEmpty(text) && text.CompareTo(string.Empty) != 0;
    }
}
