/// <summary>
/// An empty class with no members; it does not derive from CAIBasePlayer.
/// </summary>
public class CAIHeroPlayer
{
}
