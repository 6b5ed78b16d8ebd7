/// <summary>
/// A hero's three base attributes (strength, dexterity, intelligence), in the order of the
/// equipment's attr_1.
/// </summary>
public enum AttribType
{
    AttribType_Str,
    AttribType_Dex,
    AttribType_Int,
}
