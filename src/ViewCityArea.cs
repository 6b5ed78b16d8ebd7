/*
 * Map marker for a city area that follows a target transform through UIFollowTarget and shows lock
 * or battle icons by state. SetTarget stores the data, state, click action and target, and can run
 * before Start. Start therefore reapplies the target, wires the button to the stored action,
 * applies the state and names the object after the area id. OnEnable and UpdateState keep the
 * icons in step whenever the marker is shown or its state changes.
 */
using UnityEngine;
using System;

public class ViewCityArea : MonoBehaviour {
    private UIFollowTarget  _follow;
    private Transform       _tar;
    private UIButton       _btn;
    private Transform       _lock;
    private Transform       _battle;
    private EmCityAreaState _state;
    CityAreaData          _cityAreaData;
    System.Action           _onClick;
    void Awake () {
        _follow = GetComponent<UIFollowTarget>();

        _btn    = TsTools.FindChildCom<UIButton> (this.transform, "Btn"   );
        _lock   = TsTools.FindChildCom<Transform>(_btn.transform, "Lock");
        _battle = TsTools.FindChildCom<Transform>(_btn.transform, "Battle");
    }
    void Start () {
        if (_follow != null)
        {
            _follow.SetTarget(_tar);
        }
        // Only the sprite component is switched off here. UpdateState toggles the Battle
        // GameObject, not this component.
        _battle.gameObject.GetComponent<UISprite>().enabled = false;
        // The lambda reads _onClick at click time, so a later SetTarget call changes the action
        // without rewiring the button.
        EventDelegate.Add(_btn.onClick, () => 
        {
            if (_onClick != null)
            {
                _onClick();
            }
        });
        UpdateState(_state);
        if (_cityAreaData != null)
        {
            gameObject.name = _cityAreaData.id.ToString();
        }
    }
    /// <summary>
    /// Only the follow target is applied at once, and only if UIFollowTarget exists; the state
    /// takes effect in Start, OnEnable or UpdateState.
    /// </summary>
    public void SetTarget(CityAreaData areaData, EmCityAreaState state, Action onClick, Transform ts)
    {
        _state = state;
        _tar    = ts;
        _onClick = onClick;
        if (_follow != null)
        {
            _follow.SetTarget(_tar);
        }
        _cityAreaData = areaData;
    }

    /// <summary>
    /// Re-applies the stored state whenever the marker is re-enabled. _lock and _battle are
    /// null-checked in UpdateState.
    /// </summary>
    public void OnEnable()
    {
        
        UpdateState(_state);
    }


    /// <summary>
    /// The Lock icon shows only in the Lock state and the Battle icon only in CanUnLock.
    /// </summary>
    public void UpdateState( EmCityAreaState state)
    {
        _state = state;
        if (_lock != null)
            _lock.gameObject.SetActive(state == EmCityAreaState.Lock);
        if (_battle != null)
            _battle.gameObject.SetActive(state == EmCityAreaState.CanUnLock);

        // The button is off in the Battle state only.
        _btn.isEnabled = state != EmCityAreaState.Battle;
    }

    /// <summary>
    /// Creation goes through GlobalData.NEWUI, which hands the result to loadFinish.
    /// </summary>
    public static void ShowCityArea(LoadComponentHandler loadFinish)
    {
        GlobalData.NEWUI<ViewCityArea>(loadFinish, true);
    }
}
