/// <summary>
/// The purposes the hero-selection screen picks heroes for.
/// </summary>
public enum SelectCardType
{
    Expedition,
}
