/*
 * Holds one soldier figure's state: its index, attack range and speed, camp, corps type, soldier
 * row, current action, and the corps it belongs to and attacks. InitSoldierAnimation resets the
 * action to Idle and clears m_remove, so a reused figure starts fresh. SetTransform then places
 * its model on a formation point, and OnRemove destroys that model.
 */
using UnityEngine;

/// <summary>
/// One soldier figure of a corps: its model on a formation point and the action it plays; Die is
/// final until the figure is initialised again.
/// </summary>
public class CSoldierAnimation
{
	/// <summary>
	/// Marks the figure as free for CSoldierAnimationManage to hand out again.
	/// </summary>
	public bool m_remove;

	public SOLDIER_ACTION m_animationAction;

	public Transform m_soldierTrans;

	public int m_index;

	public float m_attackRange;

	public float m_attackSpeed;

	public int m_camp;

	public int m_corpType;

	public SoldierClientData m_soldierInfo;

	public CBaseAiCorps m_targetCorps;

	public CBaseAiCorps m_ownerCorps;

	public bool m_attackWait;

	public void InitSoldierAnimation(int p_index, float p_range, float p_speed, int p_camp, int p_corpType, SoldierClientData p_soldierInfo)
	{
		this.m_index = p_index;
		this.m_attackRange = p_range;
		this.m_attackSpeed = p_speed;
		this.m_camp = p_camp;
		this.m_corpType = p_corpType;
		this.m_soldierInfo = p_soldierInfo;
		this.m_animationAction = SOLDIER_ACTION.SOLDIER_ACTION_Idle;
		this.m_remove = false;
	}

	public void SetTransform(Transform p_point, Transform p_model)
	{
		// The model is parented first, so zeroing localPosition puts it exactly on the point.
		p_model.parent = p_point;
		p_model.localPosition = Vector3.zero;
		this.m_soldierTrans = p_model;
	}

	public void ChangeAction(SOLDIER_ACTION p_action)
	{
		// Once the figure is dead, later actions such as a chase after the clash are dropped.
		if (this.m_animationAction != SOLDIER_ACTION.SOLDIER_ACTION_Die)
		{
			this.m_animationAction = p_action;
		}
	}

	public void SetAnimationDie()
	{
		// Sets Die directly, without the check that ChangeAction makes.
		this.m_animationAction = SOLDIER_ACTION.SOLDIER_ACTION_Die;
	}

	public void SetAttackCorps(CBaseAiCorps p_target, CBaseAiCorps p_owner)
	{
		this.m_targetCorps = p_target;
		this.m_ownerCorps = p_owner;
	}

	public void SetAttackWaitState(bool p_wait)
	{
		this.m_attackWait = p_wait;
	}

	public void OnRemove()
	{
		if (this.m_soldierTrans != null)
		{
			// The reference is cleared, so a second call does nothing.
			Object.Destroy(this.m_soldierTrans.gameObject);
			this.m_soldierTrans = null;
		}
	}
}
