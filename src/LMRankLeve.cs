/// <summary>
/// The alliance's ranks and what each may do.
/// </summary>
public class LMRankLeve : PopupPanel
{
}
