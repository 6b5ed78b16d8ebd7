/// <summary>
/// Lists building icon kinds by fixed integer values, with UnUsed taking zero.
/// </summary>
public enum BuildIconType
{
    UnUsed = 0,
    Lock = 1,
    Recover = 2,
    Barracks = 3,
    RPG = 4,
    Technology = 5,
}
