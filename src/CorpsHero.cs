/// <summary>
/// The hero who leads a corps: its character and the action it plays; Die is final.
/// </summary>
public class CorpsHero
{
	public CharacterData characterData;

	public SOLDIER_ACTION m_action;

	public CBaseAiCorps m_attackCorps;

	public CorpsHero(CharacterData p_characterData)
	{
		this.characterData = p_characterData;
	}

	public void ChangeAction(SOLDIER_ACTION p_action)
	{
		if (this.m_action != SOLDIER_ACTION.SOLDIER_ACTION_Die)
		{
			this.m_action = p_action;
		}
	}

	public void SetAttackCorps(CBaseAiCorps p_corps)
	{
		this.m_attackCorps = p_corps;
	}
}
