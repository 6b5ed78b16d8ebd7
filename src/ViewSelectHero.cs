using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The screen that picks heroes: a card for each of the player's heroes, the heroes chosen and how
/// many may be.
/// </summary>
public class ViewSelectHero : PopupPanel
{
    public static ViewSelectHero Instance;

    /// <summary>
    /// Raised when a card is chosen or let go.
    /// </summary>
    public static event Action SelectHeroCallBack;
    public static event Action RefreshHandler;

    public static List<int> SelectHeroIds = new List<int>();
    public static int MaxSelectCount;

    private Transform m_grid;
    private Transform m_item;

    void Awake()
    {
        Instance = this;
        m_grid = transform.Find("Grid");
        m_item = transform.Find("Item");
    }

    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// Makes a card for each hero, named by the hero's id.
    /// </summary>
    public override void OnOpen()
    {
        NGUITools.DestroyChildren(m_grid);
        foreach (common.UserHero hero in GlobalData.GetAllUserHero())
        {
            Transform card = GlobalData.CloneItem(m_grid, m_item);
            card.name = hero.heroId.ToString();
            card.GetComponent<ViewSelectHeroItem>().Init(hero, OnSelectHero);
            card.gameObject.SetActive(true);
        }
    }

    private void OnSelectHero(bool select, common.UserHero hero)
    {
        if (select)
        {
            SelectHeroIds.Add(hero.heroId);
        }
        else
        {
            SelectHeroIds.Remove(hero.heroId);
        }
        if (SelectHeroCallBack != null)
        {
            SelectHeroCallBack();
        }
    }

    public bool IsSelectHero(int heroId, out int index)
    {
        index = SelectHeroIds.IndexOf(heroId);
        return index >= 0;
    }

    /// <summary>
    /// Whether as many heroes as may be are chosen.
    /// </summary>
    public bool IsSelectMaxCount(out int count)
    {
        count = SelectHeroIds.Count;
        return count >= MaxSelectCount;
    }
}
