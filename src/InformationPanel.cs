using UnityEngine;

/// <summary>
/// The information panel of the alliance's main screen, with the alliance's description.
/// </summary>
public class InformationPanel : MonoBehaviour
{
    public UILabel leagueDesLabel;

    /// <summary>
    /// Edits the description.
    /// </summary>
    public void leagueDesLabel_btn_click()
    {
        ViewInputStr.ShowInputOption(str => leagueDesLabel.text = str, null, leagueDesLabel.text, string.Empty);
    }
}
