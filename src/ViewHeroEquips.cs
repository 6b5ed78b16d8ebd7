using UnityEngine;

/// <summary>
/// A hero's six equipment slots.
/// </summary>
public class ViewHeroEquips : MonoBehaviour
{
    private common.UserHero m_hero;
    private EmEquipStyle m_style;

    public void Init(common.UserHero hero, EmEquipStyle style)
    {
        m_hero = hero;
        m_style = style;
    }

    /// <summary>
    /// Whether all six slots hold equipment (an empty slot is negative).
    /// </summary>
    public bool IsFull
    {
        get
        {
            return m_hero.equipSlot1 >= 0 && m_hero.equipSlot2 >= 0 && m_hero.equipSlot3 >= 0
                && m_hero.equipSlot4 >= 0 && m_hero.equipSlot5 >= 0 && m_hero.equipSlot6 >= 0;
        }
    }
}
