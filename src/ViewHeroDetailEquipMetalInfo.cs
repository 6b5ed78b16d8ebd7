using System;
using UnityEngine;

/// <summary>
/// The medal part of the hero details' equipment page.
/// </summary>
public class ViewHeroDetailEquipMetalInfo : MonoBehaviour
{
    private common.UserHero m_hero;
    private Action<EmHeroOption, common.UserHero> m_onUpdateHero;

    public void Init(common.UserHero hero, Action<EmHeroOption, common.UserHero> update)
    {
        m_hero = hero;
        m_onUpdateHero = update;
    }
}
