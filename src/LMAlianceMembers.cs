/// <summary>
/// An alliance's member list, shown for one use (management, hand-over...).
/// </summary>
public class LMAlianceMembers : PopupPanel
{
    private LMAlianceMembers_ViewType m_type;
    private int m_allianceId;

    public void SetCellType(LMAlianceMembers_ViewType type, int allianceId)
    {
        m_type = type;
        m_allianceId = allianceId;
    }
}
