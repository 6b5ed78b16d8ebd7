/// <summary>
/// An alliance's public page, with its description.
/// </summary>
public class LMAliancePublic : PopupPanel
{
    public UILabel Desc;

    private int m_allianceId;
    private uint m_type;

    public void InitData(int allianceId, uint type)
    {
        m_allianceId = allianceId;
        m_type = type;
    }

    /// <summary>
    /// Edits the description.
    /// </summary>
    public void OndesChangeClick()
    {
        ViewInputStr.ShowInputOption(str => Desc.text = str, null, Desc.text, string.Empty);
    }
}
