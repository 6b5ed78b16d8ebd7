/********************************************************
* 功能描述       ：角色格子排布界面-格子基类
********************************************************/
using System;
using UnityEngine;

/// <summary>
/// Base for a hero card in a hero-selection grid, tracking whether its hero is currently selected
/// in _isExped and toggling that on click. Awake routes the card's UIButton click to ItemOnClick,
/// and Init stores the hero and the selection callback. While enabled, the card resyncs its flag
/// from ViewSelectHero whenever that view raises its selection or refresh events. A click is
/// refused with a HUD message when the selection is full and this card is unselected, or when
/// deselecting the user general's hero in expedition mode. Otherwise the flag flips and the
/// callback receives the new state.
/// </summary>
public abstract class ViewHeroDataItemBase : MonoBehaviour
{
	///角色是否被派遣
	protected bool _isExped;

	/// <summary>
	/// 头像按钮
	/// </summary>
	UIButton _btnExped;

	//Awake
	protected virtual void Awake()
	{
		_btnExped = this.GetComponent<UIButton>();

		EventDelegate.Add(_btnExped.onClick, ItemOnClick);
	}

	///英雄数据
	protected common.UserHero UserHeroData;

	///角色数据
	protected RpgHeroData CharacterData;

    OnSelectHero onSelectHero;

    public virtual void Init(common.UserHero userHero, OnSelectHero p_selectCallBack)
	{

		if (userHero != null)
		{
            CharacterData = userHero.ClientData;
        }
        UserHeroData = userHero;
        onSelectHero = p_selectCallBack;
    }

    //OnEnable
    protected virtual void OnEnable()
	{
		ViewSelectHero.SelectHeroCallBack += RefreshUI;
		ViewSelectHero.RefreshHandler += RefreshUI;
		// Sync at once, since events raised while the card was disabled were not received.
		RefreshUI ();
	}

	//OnDisable
	protected virtual void OnDisable()
	{
		ViewSelectHero.SelectHeroCallBack -= RefreshUI;
		ViewSelectHero.RefreshHandler -= RefreshUI;
	}

	/// <summary>
	/// 刷新UI
	/// </summary>
	public virtual void RefreshUI()
	{
		// CharacterData is set only when Init got a hero; a card without one has nothing to refresh.
		if(null != ViewSelectHero.Instance && null != CharacterData)
		{
			int index = 0;
			_isExped = ViewSelectHero.Instance.IsSelectHero(CharacterData.id, out index);
		}
	}

    bool m_isSelect;

    /// <summary>
    /// 条目点击
    /// </summary>
    void ItemOnClick()
	{
        int count;
        if (ViewSelectHero.Instance.IsSelectMaxCount(out count) && !_isExped)
        {
            UIManager.Instance.AddHudText(LanguageString.String("PVEui_012"));
            return;
        }
        if (_isExped && SelectHeroClass.selectHeroType == SelectCardType.Expedition && CUserGeneralManage.UserGeneral != null && CUserGeneralManage.UserGeneral.heroId == UserHeroData.heroId)
        {
            UIManager.Instance.AddHudText(LanguageString.String("wall_006"));
            return;
        }
        _isExped = !_isExped;
        if (onSelectHero != null)
        {
            onSelectHero(_isExped, UserHeroData);
        }
    }
}
