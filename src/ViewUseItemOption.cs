/*
 * ShowSureOption opens the dialog through UINodeManager and keeps both callbacks and the price. It
 * also fills the title, description, item name, held count and price; the labels and buttons were
 * already found by child path in Awake, which also bound the two clicks. Use closes the dialog and
 * runs the use callback. Buy closes it and passes the price and the buy-and-use callback to
 * UseDiamondOption.
 */
using System;
using UnityEngine;

/// <summary>
/// The "use or buy" dialog of an item: use one held, or buy one with gold and use it.
/// </summary>
public class ViewUseItemOption : PopupPanel
{
    private UILabel m_title;
    private UILabel m_desc;
    private UILabel m_name;
    private UILabel m_count;
    private UILabel m_price;
    private UIButton m_use;
    private UIButton m_buy;

    private int m_priceValue;
    private Action m_onUse;
    private Action m_onBuyAndUse;

    void Awake()
    {
        m_title = TsTools.FindChildCom<UILabel>(transform, "Lab_Title");
        m_desc = TsTools.FindChildCom<UILabel>(transform, "Lab_Desc");
        m_name = TsTools.FindChildCom<UILabel>(transform, "Lab_Name");
        m_count = TsTools.FindChildCom<UILabel>(transform, "Lab_Count");
        m_price = TsTools.FindChildCom<UILabel>(transform, "Btn_Buy/Lab_Price");
        m_use = TsTools.FindChildCom<UIButton>(transform, "Btn_Use");
        m_buy = TsTools.FindChildCom<UIButton>(transform, "Btn_Buy");
        EventDelegate.Add(m_use.onClick, OnClickUse);
        EventDelegate.Add(m_buy.onClick, OnClickBuy);
    }

    public static void ShowSureOption(ItemClientData item, int count, int price, Action onUse, Action onBuyAndUse, string desc, string title)
    {
        ViewUseItemOption view = UINodeManager.Instance.ShowUINodes<ViewUseItemOption>(UIMANAGE_MUTEX.ViewUseItemOption, UIManager.Instance.m_anchorCenter.transform);
        view.m_onUse = onUse;
        view.m_onBuyAndUse = onBuyAndUse;
        view.m_priceValue = price;
        view.m_title.text = title;
        view.m_desc.text = desc;
        view.m_name.text = item.GetName();
        view.m_count.text = count.ToString();
        view.m_price.text = price.ToString();
        // With none held, for example a count of 0, the count label reads 0 and Btn_Use is
        // disabled, which leaves only Buy.
        view.m_use.isEnabled = count > 0;
    }

    private void OnClickUse()
    {
        Close();
        if (m_onUse != null)
        {
            m_onUse();
        }
    }

    private void OnClickBuy()
    {
        Close();
        // m_onBuyAndUse is not run here, only passed on with the stored price; the two other
        // arguments are null.
        new UseDiamondOption().UseDiamond(m_priceValue, m_onBuyAndUse, null, null);
    }
}
