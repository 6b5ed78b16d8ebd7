/// <summary>
/// Collects up to 18 distinct target type IDs in insertion order. m_maxTargetTypeIndex is the last
/// filled index, and -1 means empty. Duplicates and additions past 18 are ignored.
/// </summary>
public class AttackTarget
{
	public int[] m_targetCorpTypeIDS = new int[18];

	public int m_maxTargetTypeIndex = -1;

	public void AddTargetType(int p_targetTypeID)
	{
		if (this.m_maxTargetTypeIndex == 17)
		{
			return;
		}
		for (int i = 0; i <= this.m_maxTargetTypeIndex; i++)
		{
			if (this.m_targetCorpTypeIDS[i] == p_targetTypeID)
			{
				return;
			}
		}
		this.m_maxTargetTypeIndex++;
		this.m_targetCorpTypeIDS[this.m_maxTargetTypeIndex] = p_targetTypeID;
	}
}
