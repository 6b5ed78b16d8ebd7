/// <summary>
/// The hero details' attribute page.
/// </summary>
public class ViewHeroDetailPropInfo : PageBaseRpgHero
{
}
