/// <summary>
/// Stores one round: its index, a 2-by-9 step grid, and a step cursor starting at -1.
/// </summary>
public class AttackROUND
{
	public int m_roundIndex;

	public AttackStep[,] m_attackerStep = new AttackStep[2, 9];

	public int m_stepIndex;

	public AttackROUND()
	{
		this.m_stepIndex = -1;
	}
}
