/// <summary>
/// Holds nine CorpsHeroInfo slots, each null until assigned.
/// </summary>
public class CorpsHeroType
{
	public CorpsHeroInfo[] m_corpsHero = new CorpsHeroInfo[9];
}
