/*
 * Shows a monster's head panel with its name, level, HP percent and bar, and the time left until
 * deadTime. The HP and time labels take turns by fading in and out. Refresh is gated by the
 * "monster" function switch and reloads the monster row only when the item id changes. It then
 * restarts a one-second coroutine that updates both labels each tick and swaps their visibility
 * every fifth tick. Points that are not monsters hide the whole panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterHeadObj : MapHeadObjBase 
{
    [SerializeField]
    protected Transform monsterInfoTr;
    
    [SerializeField]
    protected UILabel monsterHp;

    [SerializeField]
    protected UILabel monsterTime;

    [SerializeField]
    protected UILabel monsterLevel;
    
    [SerializeField]
    protected UILabel monsterName;

    [SerializeField]
    protected UISprite HPSprite;


    /// <summary>
    /// True after the swap that faded the HP label in. It starts false, so the first swap shows HP
    /// and hides the time.
    /// </summary>
    protected bool _displayHp;
    private RpgMonsterData _monster;
    private Coroutine _coroutine;
    /// <summary>
    /// One wait object is reused by every tick of Repeat, so the loop yields the same one-second
    /// wait each time.
    /// </summary>
    private WaitForSeconds _wait = new WaitForSeconds(1);
    /// <summary>
    /// The tick counter is not reset by Refresh, so a restarted coroutine continues the swap phase
    /// where the old one stopped.
    /// </summary>
    private int _count = 0;
   
    public override void Refresh()
    {
            if (!FunctionSwitch.FunctionOn("monster"))
            {
                this.monsterInfoTr.gameObject.SetActive(false);
                return;
            }

            this.monsterInfoTr.gameObject.SetActive(true);
            if (PointInfo != null && PointInfo.pointType == (int)WorldPointType.MONSTER)
            {
                // The row is reloaded only when none is cached or the point now holds a different
                // monster id. The name label is set only then, because the level changes per point
                // but the name follows the id.
                if (_monster == null || _monster.id != PointInfo.itemId)
                {
                    _monster = TableTool.GetTableDataRow<RpgMonsterData>(
                        TableType.RpgMonsterClientData, PointInfo.itemId);
                    this.monsterName.text = LanguageString.String(_monster.name);
                }
                this.monsterLevel.text = LanguageString.String("YXjn_005") + PointInfo.level;
                

                this.monsterInfoTr.gameObject.SetActive(true);

                // Stopping the old coroutine keeps a single ticker per object. Otherwise every
                // Refresh would add a loop, and the shared _count would advance more than once per
                // second.
                if (_coroutine != null)
                {
                    StopCoroutine(_coroutine);
                }

                _coroutine = StartCoroutine(Repeat((timer) =>
                {
                    // The tick counter runs 0 to 99, so the HP and time labels swap every 5
                    // seconds, for example at 0, 5, 10 and so on.
                    if (timer % 5 == 0)
                    {
                        ExchangeMonsterInfo();
                    }
                   UpdateMonsterInfo();
                }));
            }
            else
            {
                this.monsterInfoTr.gameObject.SetActive(false);
            }

    }

    /// <summary>
    /// Runs the action once a second for as long as the object is enabled. The counter wraps to 0
    /// after 99, so a round of 100 ticks keeps the every-fifth test in step and the counter small.
    /// </summary>
    private IEnumerator Repeat(Action<int> action)
    {
        while (true)
        {
            if (action != null)
            {
                action(this._count++);
                if (this._count >= 100)
                {
                    this._count = 0;
                }
            }
            yield return this._wait;
        }
    }

    private void ExchangeMonsterInfo()
    {
        if (PointInfo != null && PointInfo.pointType == (int)WorldPointType.MONSTER)
        {
            if (_displayHp)
            {
                TweenAlpha.Begin(monsterHp.gameObject, 0.3f, 0);
                TweenAlpha.Begin(monsterTime.gameObject, 0.3f, 1);
            }
            else
            {
                TweenAlpha.Begin(monsterHp.gameObject, 0.3f, 1);
                TweenAlpha.Begin(monsterTime.gameObject, 0.3f, 0);
            }
            _displayHp = !_displayHp;
        }
    }

    private void UpdateMonsterInfo()
    {
        if (PointInfo != null && PointInfo.pointType == (int)WorldPointType.MONSTER)
        {
            // One hour, two minutes and three seconds left shows as "01:02:03". Four minutes and
            // five seconds shows as "04:05", without the hours field.
            if (LeftTime.Hours > 0)
            {
                monsterTime.text = string.Format(
                    "{0:00}:{1:00}:{2:00}",
                    LeftTime.Hours,
                    LeftTime.Minutes,
                    LeftTime.Seconds);
            }
            else
            {
                monsterTime.text = string.Format(
                    "{0:00}:{1:00}",
                    LeftTime.Minutes,
                    LeftTime.Seconds);
            }

            monsterHp.text = string.Format("{0}%", PointInfo.amount);
            // amount is read as a percent of a 110-pixel bar. For example, 50 gives a width of 55
            // and 100 gives 110.
            HPSprite.width = (int) ((PointInfo.amount *1.0f/100f) * 110);
        }
    }

    private TimeSpan LeftTime
    {
        get
        {
            // The result is negative once the server time passes deadTime.
            return TimeUtil.ConverIntToDateTime(PointInfo.deadTime) - GlobalData.GetServerDateTime();
        }
    }
}
