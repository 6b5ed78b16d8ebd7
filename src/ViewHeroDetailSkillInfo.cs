/// <summary>
/// The hero details' skill page.
/// </summary>
public class ViewHeroDetailSkillInfo : PageBaseRpgHero
{
}
