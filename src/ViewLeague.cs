using UnityEngine;

/// <summary>
/// The alliance's main screen: one of its panels (information, battle, members) shows at a time.
/// </summary>
public class ViewLeague : PopupPanel
{
    public GameObject[] Panels = new GameObject[3];

    public void SetViewLeague(LeaguePanelType type)
    {
        for (int i = 0; i < Panels.Length; i++)
        {
            Panels[i].SetActive(i == (int)type);
        }
    }
}
