/// <summary>
/// A hero's card on the hero-selection screen.
/// </summary>
public class ViewSelectHeroItem : ViewHeroDataItemBase
{
}
