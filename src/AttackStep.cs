/// <summary>
/// Holds one step's target arm type, starting at -1, and a dead count starting at 0.
/// </summary>
public class AttackStep
{
	public int m_targetArmType;

	public int m_dieSoliderNum;

	public AttackStep()
	{
		this.m_targetArmType = -1;
		this.m_dieSoliderNum = 0;
	}
}
