/// <summary>
/// Queues up to five heroes: AddNewCharacterInfo appends and silently drops extras,
/// PopCharacterInfo returns them in order and then null, and HaveCorpsHero tells whether any
/// remain.
/// </summary>
public class CorpsHeroInfo
{
	public int m_currentIndex;

	public int m_currentNum;

	private readonly CharacterData[] m_characterInfo = new CharacterData[5];

	public bool HaveCorpsHero()
	{
		return this.m_currentIndex < this.m_currentNum;
	}

	public void AddNewCharacterInfo(CharacterData p_heroInfo)
	{
		if (this.m_currentNum < 5)
		{
			this.m_characterInfo[this.m_currentNum] = p_heroInfo;
			this.m_currentNum++;
		}
	}

	public CharacterData PopCharacterInfo()
	{
		CharacterData result = null;
		if (this.m_currentIndex < this.m_currentNum)
		{
			result = this.m_characterInfo[this.m_currentIndex];
			this.m_currentIndex++;
		}
		return result;
	}
}
