/// <summary>
/// A material and how many of it.
/// </summary>
public class MaterialCell
{
    public int ItemID;
    public int ItemCount;
}
