/*
 * Tracks the troops of one army type and converts them into shown figures. ADDCorpsCount
 * accumulates troops. GetCorpsNumCount splits them into at most four corps of at most
 * m_maxZhenxingNum figures and fixes how many troops one figure stands for. Die turns troop losses
 * into whole figure deaths for the linked CBaseAiCorps, while CountCorpsResult derives from the
 * remaining troops how many figures should be dead. GetCorpsNumCount must run before either, since
 * both divide by m_singleSoliderCounts.
 */
using UnityEngine;

public class CorpsCount
{
	public int m_armyType;

	public int m_armyTypeID;

	public long m_soliderMaxNum;

	public long m_soliderNum;

	public long m_dieTroopNum;

	private int m_corpsCount;

	public int m_corpSoliderCount;

	public int m_totalSoliderCount;

	public int m_maxZhenxingNum = 1;

	public int m_currentSoliderCount;

	/// <summary>
	/// Troops per figure, set by GetCorpsNumCount.
	/// </summary>
	public float m_singleSoliderCounts;

	public float m_bloodRatio = 1f;

	public SoldierClientData m_soliderInfo;

	public CBaseAiCorps m_Corp;

	/// <summary>
	/// Fraction of a figure lost but not yet shown, carried between Die calls.
	/// </summary>
	private float m_dieTrue;

	/// <summary>
	/// Figures killed by Die that GetDieState has not yet consumed.
	/// </summary>
	private int m_diePeopleNum;

	private int m_dieNums;

	/// <summary>
	/// Figures still owed: set by CountCorpsResult and lowered by each Die.
	/// </summary>
	private int m_dieSoliderNum;

	/// <summary>
	/// Consumes one pending death per call, returning 1 while any remain and 0 after.
	/// </summary>
	public int GetDieState()
	{
		if (this.m_diePeopleNum > 0)
		{
			this.m_diePeopleNum--;
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Adds troop losses to a fractional figure balance and returns whole figures lost. With 2.5
	/// troops per figure, losses of 4 then 1 give 1.6 → 1 figure, then 0.6+0.4 = 1.0 → 1. On the
	/// last hit the remaining fraction is rounded up and added, though it is not cleared.
	/// </summary>
	public int Die(int dieNum, bool isLast = false)
	{
		int deadFigures = 0;
		this.m_dieTrue += (float)dieNum * 1f / this.m_singleSoliderCounts;
		if (this.m_dieTrue >= 1f)
		{
			deadFigures = Mathf.FloorToInt(this.m_dieTrue);
			this.m_dieTrue -= deadFigures;
		}
		if (isLast && this.m_dieTrue > 0f)
		{
			deadFigures += Mathf.CeilToInt(this.m_dieTrue);
		}
		this.m_diePeopleNum += deadFigures;
		this.m_dieNums += dieNum;
		this.m_dieSoliderNum -= deadFigures;
		if (this.m_Corp != null)
		{
			// Calls the one-argument overload, which plays the figure deaths.
			this.m_Corp.RemoveShowSoldierNum(deadFigures);
		}
		// Logs when a loss worth at least one figure's troops produced no death.
		if (dieNum >= this.m_singleSoliderCounts && dieNum != 0 && deadFigures == 0)
		{
			Debugger.LogError("Error !!!!!!!!");
		}
		return deadFigures;
	}

	/// <summary>
	/// Can be called several times. Troop counts add up and the highest soldier ID wins, while
	/// type, info and the figure cap follow the latest call; the cap is held to soliderCnt.
	/// </summary>
	public void ADDCorpsCount(long p_soliderNum, SoldierClientData p_soliderInfo)
	{
		this.m_soliderMaxNum += p_soliderNum;
		this.m_soliderNum += p_soliderNum;
		this.m_armyTypeID = ((this.m_armyTypeID < p_soliderInfo.id) ? p_soliderInfo.id : this.m_armyTypeID);
		this.m_armyType = p_soliderInfo.type;
		this.m_soliderInfo = p_soliderInfo;
		this.m_maxZhenxingNum = ((this.m_soliderInfo.legion_num <= CBaseAiCorpsManage.soliderCnt) ? this.m_soliderInfo.legion_num : CBaseAiCorpsManage.soliderCnt);
	}

	/// <summary>
	/// For example, 1000 troops with a cap of 9 give 4 corps of 9 figures, 36 in all, each worth
	/// about 27.8 troops. 3 troops give 3 corps of 1 figure worth 1 troop each. Zero troops zero
	/// every count and leave m_singleSoliderCounts as it was.
	/// </summary>
	public void GetCorpsNumCount(ref int p_corpsCount, ref int p_corpSoliders)
	{
		this.m_corpsCount = (p_corpsCount = ((this.m_soliderMaxNum > 4L) ? 4 : ((int)this.m_soliderMaxNum)));
		if (this.m_corpsCount == 0)
		{
			p_corpSoliders = 0;
			p_corpsCount = 0;
			this.m_corpSoliderCount = 0;
			this.m_totalSoliderCount = 0;
			return;
		}
		p_corpSoliders = (int)(this.m_soliderMaxNum / this.m_corpsCount);
		this.m_corpSoliderCount = (p_corpSoliders = ((p_corpSoliders > this.m_maxZhenxingNum) ? this.m_maxZhenxingNum : p_corpSoliders));
		this.m_totalSoliderCount = this.m_corpsCount * this.m_corpSoliderCount;
		this.m_singleSoliderCounts = (float)this.m_soliderMaxNum / (float)this.m_totalSoliderCount;
	}

	/// <summary>
	/// The remaining troop count is clamped so it never goes below zero.
	/// </summary>
	public void ADDieCount(long p_dieSoliderNum)
	{
		this.m_dieTroopNum += p_dieSoliderNum;
		this.m_soliderNum -= p_dieSoliderNum;
		if (this.m_soliderNum < 1L)
		{
			this.m_soliderNum = 0L;
		}
	}

	/// <summary>
	/// Never negative, even after Die has shown more figures than CountCorpsResult owed.
	/// </summary>
	public int GetDieSolider()
	{
		if (this.m_dieSoliderNum > 0)
		{
			return this.m_dieSoliderNum;
		}
		return 0;
	}

	/// <summary>
	/// Rounding up keeps a figure alive for any leftover troops: 500 of 1000 troops at 27.8 each
	/// leave 18 of 36 figures, so 18 are dead.
	/// </summary>
	public int CountCorpsResult()
	{
		this.m_currentSoliderCount = ((this.m_soliderNum <= 0L) ? 0 : ((int)Mathf.Ceil((float)this.m_soliderNum / this.m_singleSoliderCounts)));
		this.m_dieSoliderNum = this.m_totalSoliderCount - this.m_currentSoliderCount;
		Debugger.Log(string.Format("当前兵种：{0} m_soliderNum:{1} m_singleSoliderCounts:{2}  m_currentSoliderCount:{3} m_totalSoliderCount:{4}  dieSoliderNum :{5}", new object[]
		{
			this.m_armyType,
			this.m_soliderNum,
			this.m_singleSoliderCounts,
			this.m_currentSoliderCount,
			this.m_totalSoliderCount,
			this.m_dieSoliderNum
		}));
		return this.m_dieSoliderNum;
	}

	/// <summary>
	/// Resets totals for reuse but leaves the death counters, figure counts and m_Corp unchanged.
	/// </summary>
	public void InitCorpsCount()
	{
		this.m_dieTroopNum = 0L;
		this.m_soliderNum = 0L;
		this.m_armyTypeID = 0;
		this.m_soliderMaxNum = 0L;
		this.m_armyType = 0;
		this.m_maxZhenxingNum = 1;
		this.m_singleSoliderCounts = 0f;
	}

	/// <summary>
	/// Compares the figure count last set by CountCorpsResult with the starting total.
	/// </summary>
	public bool CanBeAttacked()
	{
		return this.m_currentSoliderCount < this.m_totalSoliderCount;
	}
}
