/// <summary>
/// The alliance icon view: an icon is a totem on a background, each a sprite.
/// </summary>
public class LMAlianceIcon : PopupPanel
{
    /// <summary>
    /// The sprite of an icon part: type 1 a totem by its id, type 2 a background by base * 10 +
    /// colour.
    /// </summary>
    public static string GetNameByType(int type, int id)
    {
        return (type == 1 ? "totem_" : "base_") + id;
    }
}
