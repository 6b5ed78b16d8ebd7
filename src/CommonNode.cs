/// <summary>
/// A pooled node of a world building. Nothing fills it yet.
/// </summary>
public class CommonNode<T>
{
}
