/// <summary>
/// What the hero-selection screen picks heroes for.
/// </summary>
public static class SelectHeroClass
{
    public static SelectCardType selectHeroType;
}
