/*
 * Builds a language list from the league_language table in Awake and, on a click, closes the popup
 * and passes the row's id as a string to the callback set by SetCallBack.
 */
using System;
using UnityEngine;

/// <summary>
/// Picks the alliance's language: a button Lang_&lt;id&gt; for each league_language row, made from
/// the inactive child "Lang".
/// </summary>
public class LMAlianceLangueMgr : PopupPanel
{
    private Action<string> m_callBack;

    void Awake()
    {
        Transform template = transform.Find("Lang");
        foreach (LeagueLanguageData row in TableTool.GetTableData<LeagueLanguageData>(TableType.LeagueLanguage))
        {
            Transform button = GlobalData.CloneItem(template.parent, template);
            // The id is copied into a local for each row, so each click lambda captures its own
            // value.
            string id = row.id.ToString();
            button.name = "Lang_" + id;
            TsTools.FindChildCom<UILabel>(button, "Label").text = LanguageString.GetLang(row.language);
            EventDelegate.Add(button.GetComponent<UIButton>().onClick, () => OnLangClick(id));
            button.gameObject.SetActive(true);
        }
    }

    public void SetCallBack(Action<string> callBack, string language)
    {
        m_callBack = callBack;
    }

    private void OnLangClick(string id)
    {
        Close();
        m_callBack(id);
    }
}
