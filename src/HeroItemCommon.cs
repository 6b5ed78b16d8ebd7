using System;
using UnityEngine;
using common;

/// <summary>
/// A hero's card in a list: its name and a frame that shows the selection state; a click hands the
/// card to the list's callback.
/// </summary>
public class HeroItemCommon : MonoBehaviour
{
    private Action<HeroItemCommon> m_callBack;

    public UserHero UserHero { get; private set; }

    void Awake()
    {
        EventDelegate.Add(GetComponent<UIButton>().onClick, OnItemClick);
    }

    public void UpdateItem(UserHero hero, Action<HeroItemCommon> callBack)
    {
        UserHero = hero;
        m_callBack = callBack;
        TsTools.FindChildCom<UILabel>(transform, "name").text = LanguageString.String(hero.ClientData.name);
    }

    public void UpdateSelectState(SelectState state)
    {
        TsTools.FindChildCom<UISprite>(transform, "frame").spriteName = state.ToString();
    }

    void OnItemClick()
    {
        if (m_callBack != null)
        {
            m_callBack(this);
        }
    }
}
