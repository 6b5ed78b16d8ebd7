/// <summary>
/// Joins an alliance from a list, creates one or lists the player's applications.
/// </summary>
public class ViewJoinOrCreatAllianc : PopupPanel
{
    private JoingCreateApply m_type;

    public void SetViewLeague(JoingCreateApply type)
    {
        m_type = type;
    }
}
