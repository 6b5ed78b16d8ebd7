/*
 * Drives the equipment and rank-up block of the hero detail. It feeds the hero to ViewHeroEquips,
 * shows the current and next rank sprites, and animates the rank button with effects when all
 * equipment is worn. Init stores the hero and an update callback, initialises the equipment view,
 * then Refresh checks the rank-up queue and sets the button state. Outside preview mode it listens
 * to UserHeroManager.OnUpdateHero from Start to OnDestroy, rerunning Init for equip and rank-up
 * changes and forwarding them. A running rank-up shows a progress bar whose finish handler reloads
 * the hero and plays an effect on the 3D model.
 */
using System;
using System.Collections.Generic;
using common;
using UnityEngine;

/// <summary>
/// 装备区域
/// <para>装备</para>
/// <para>军阶按钮</para>
/// </summary>
public class ViewHeroDetailEquipBaseInfo : MonoBehaviour
{
    // 升阶
    private UIButton _btnRankCur;
    private UIButton _sprRankNext;


    // 装备
    private ViewHeroEquips _viewHeroEquip;
    public common.UserHero UserHeroData;
    /// <summary>
    /// Called after this block handles an update; Init sets it and OnDisable clears it.
    /// </summary>
    public Action<EmHeroOption, common.UserHero> OnUpdateHero;

    private GameObject canUpdate_Ga;
    /// <summary>
    /// Effect shown on the rank button when a rank-up is possible and none is running. It is loaded
    /// once and then toggled.
    /// </summary>
    private const string canUpdate_Effect = "keshengji";

    private GameObject updating_Ga;
    /// <summary>
    /// Effect shown on the rank button while a rank-up is running.
    /// </summary>
    private const string updating_Effect = "shengjizhong";

    /// <summary>
    /// Effect played on the 3D hero model when a rank-up progress bar finishes.
    /// </summary>
    private const string updating_HeroEffect = "jueseshengjie";
    /// <summary>
    /// True once a rank-up queue is found, until its progress bar finishes.
    /// </summary>
    private bool IsUpRanking = false;

    void Awake()
    {
        _btnRankCur = TsTools.FindChildCom<UIButton>(transform, "Spr_Rank_Cur");
        _sprRankNext = TsTools.FindChildCom<UIButton>(transform, "Spr_Rank_Next");
        _viewHeroEquip = TsTools.FindChildCom<ViewHeroEquips>(transform, "ViewHeroEquips");
        _posProcessTrain = TsTools.FindChildCom<Transform>(transform, "Pos_Process");
    }

    void Start()
    {
        // Rank-up requires every equipment slot to be filled and no rank-up already running;
        // otherwise the click only logs or shows a hint.
        EventDelegate.Add(_btnRankCur.onClick, () =>
        {
            if (!_viewHeroEquip.IsFull)
            {
                Debug.Log("装备不足以升级");
                return;
            }
            if (IsUpRanking)
            {
                UIManager.Instance.AddHudText(LanguageString.GetLang("ui_heroupgrading"));
                return;
            }
            ViewSelectDiamonOrFreeUpRank.ShowUpRank(UserHeroData, () =>
            {
            }, () =>
            {
            });
        });
        EventDelegate.Add(_sprRankNext.onClick, () =>
        {
            ViewHeroUpRank.ShowHeroUpRank(UserHeroData);
        });

        // In preview mode both click handlers are removed, the next-rank button is hidden, and no
        // hero-update subscription is made.
        if (ViewHeroDetail.Preview)
        {
            _btnRankCur.onClick.Clear();
            _sprRankNext.onClick.Clear();
            _sprRankNext.gameObject.SetActive(false);
        }
        else
        {
            // Removed in OnDestroy, so a page hidden by a tab switch still follows the hero.
            UserHeroManager.OnUpdateHero += UpdateHero;
        }
    }

    private void Refresh()
    {

        // Sprite names are the rank numbers: at rank 3 the current button shows "3" and the next
        // shows "4".
        _btnRankCur.normalSprite = UserHeroData.rank.ToString();
        _sprRankNext.normalSprite = (UserHeroData.rank + 1).ToString();
        // Once a queue is found, the flag stays set until the progress bar's finish handler clears
        // it. Until then the queue is not re-read and no second bar is created.
        if (!IsUpRanking)
            IsUpRanking = UpdateUpRankQue();

        UpdateRankState();

    }

    private void UpdateRankState()
    {
        // With a full set, the button pulses between normal size and 1.1 scale. The effect shown
        // depends on whether a rank-up is running, and the other effect is hidden.
        if (_viewHeroEquip.IsFull)
        {
            TweenScale tweenScale = TweenScale.Begin(_btnRankCur.gameObject, 0.5f, new Vector3(1.1f, 1.1f));
            tweenScale.style = UITweener.Style.PingPong;
            if (IsUpRanking)
            {
                if (canUpdate_Ga != null)
                    canUpdate_Ga.SetActive(false);

                // The effect is loaded asynchronously once and kept as a child of the button;
                // later calls only reactivate it. A load that returns no asset leaves the field
                // null, so the next call tries again.
                if (updating_Ga == null)
                {
                    AssetPool.Instance.Effect.LoadAsset<GameObject>(updating_Effect, (e) =>
                      {
                          if (e.assetObj == null)
                          {
                              return;
                          }
                          updating_Ga = Instantiate(e.assetObj, _btnRankCur.transform) as GameObject;
                          updating_Ga.transform.localScale = Vector3.one;
                          updating_Ga.transform.localPosition = Vector3.zero;
                      }, updating_Effect);
                }
                else if (!updating_Ga.activeSelf)
                {
                    updating_Ga.SetActive(true);
                }
            }
            else
            {
                if (updating_Ga != null)
                    updating_Ga.SetActive(false);

                if (canUpdate_Ga == null)
                {
                    AssetPool.Instance.Effect.LoadAsset<GameObject>(canUpdate_Effect, (e) =>
                    {
                        if (e.assetObj == null)
                        {
                            return;
                        }
                        canUpdate_Ga = Instantiate(e.assetObj, _btnRankCur.transform) as GameObject;
                        canUpdate_Ga.transform.localScale = Vector3.one;
                        canUpdate_Ga.transform.localPosition = Vector3.zero;
                    }, canUpdate_Effect);
                }
                else if (!canUpdate_Ga.activeSelf)
                {
                    canUpdate_Ga.SetActive(true);
                }
            }

        }
        else
        {
            // Without a full set, the pulse tween is stopped and the scale is reset, since the
            // tween may have stopped mid-pulse. Both effects are hidden.
            TweenScale ts = _btnRankCur.gameObject.GetComponent<TweenScale>();
            if (ts != null)
            {
                ts.enabled = false;
            }
            _btnRankCur.transform.localScale = Vector3.one;
            if (canUpdate_Ga != null)
            {
                canUpdate_Ga.SetActive(false);
            }
            if (updating_Ga != null)
            {
                updating_Ga.SetActive(false);
            }
        }

    }

    public void UpdateHero(EmHeroOption option, UserHero hero)
    {


        // Only equipment and rank-up changes redraw this block. The other listed options are
        // ignored, and an unlisted value throws ArgumentOutOfRangeException.
        switch (option)
        {
            case EmHeroOption.EquipItem:
                Init(hero, OnUpdateHero);
                if (OnUpdateHero != null)
                    OnUpdateHero(option, hero);
                UpdateRankState();
                break;
            case EmHeroOption.UpQuality:
                break;
            case EmHeroOption.ComposeItem:
                break;

            case EmHeroOption.UpRank:

                if (!IsUpRanking)
                    IsUpRanking = UpdateUpRankQue();
                Init(hero, OnUpdateHero);
                if (OnUpdateHero != null)
                    OnUpdateHero(option, hero);
                UpdateRankState();
                break;
            case EmHeroOption.UnLockHero:
                break;
            default:
                throw new ArgumentOutOfRangeException("option", option, null);
        }
    }
    /// <summary>  
    /// 传入武将角色数据  
    /// </summary>  
    public void Init(UserHero heroData, Action<EmHeroOption, UserHero> update)
    {
        UserHeroData = heroData;
        OnUpdateHero = update;

        // The equipment view is initialised before Refresh because the rank button state reads its
        // IsFull.
        if (_viewHeroEquip != null)
        {
            _viewHeroEquip.Init(heroData, EmEquipStyle.HeroDetail);
        }
        Refresh();
    }

    /// <summary>
    /// This view's progress bar parent; Awake sets it and OnDestroy clears it.
    /// </summary>
    private Transform _posProcessTrain;
    private ViewProgressUpTrainSolider _barTrainSolider;

    void OnDestroy()
    {
        _posProcessTrain = null;
        // Pairs with the subscription in Start; in preview mode the removal has no effect.
        UserHeroManager.OnUpdateHero -= UpdateHero;
    }

    private bool UpdateUpRankQue()
    {

        // Only the first military-rank queue is inspected. The method returns true whenever that
        // list is non-empty, but it creates the progress bar only when the first entry's itemId
        // equals this hero's id.
        List<QueueItem> rankQueues = QueueListManage.GetQueueList(PROCESS_TYPE.PROCESS_TYPE_Military_Rank);
        if (rankQueues.Count > 0)
        {
            QueueItem queueItem = rankQueues[0];
            if (queueItem.UserQueue.itemId == UserHeroData.heroId)
            {
                queueItem.CreateProcess(PROCESS_TYPE_UI.PROCESS_Type_UpHeroRank,
                    component =>
                    {
                        _barTrainSolider = (ViewProgressUpTrainSolider)component;
                        // The bar is parented under the Pos_Process transform found in Awake and
                        // placed at the origin at unit scale.
                        _barTrainSolider.transform.parent = _posProcessTrain;
                        _barTrainSolider.transform.localScale = Vector3.one;
                        _barTrainSolider.transform.localPosition = Vector3.zero;
                        _barTrainSolider.onFinish = () =>
                        {
                            // On finish, the hero is re-read from GlobalData so the updated rank
                            // is shown and the running flag is cleared. Init then redraws the
                            // block with the stored callback.
                            var userHero = GlobalData.GetUserHeroByID(UserHeroData.heroId);
                            Debug.LogError("升级军阶后的英雄:" + userHero.rank);
                            IsUpRanking = false;
                            AssetPool.Instance.Effect.LoadAsset<GameObject>(updating_HeroEffect, (e) =>
                            {
                                if (e.assetObj == null)
                                {
                                    return;
                                }
                                GameObject go = Instantiate(e.assetObj, ViewShowHeroModel.Instance.TsShowHero) as GameObject;
                                go.transform.localScale = Vector3.one;
                                go.transform.localPosition = Vector3.zero;
                                // The model effect is destroyed after 1.3 seconds.
                                Destroy(go, 1.3f);
                            }, updating_HeroEffect);
                            Init(userHero, OnUpdateHero);
                        };
                    });
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    public void OnDisable()
    {
        // The forwarded callback is dropped; the next Init gives it again.
        OnUpdateHero = null;
    }
}
