using System;

/// <summary>
/// Picks the alliance's emblem as its code (color*1000 + base*100 + totem), typed in Code.
/// </summary>
public class LMAlianceIcon : PopupPanel
{
    public UIInput Code;
    public UIButton OK;

    private Action<string> m_callBack;

    void Awake()
    {
        EventDelegate.Add(OK.onClick, OnOkClick);
    }

    public void SetCallBack(Action<string> callBack, int type)
    {
        m_callBack = callBack;
    }

    private void OnOkClick()
    {
        Close();
        m_callBack(Code.value);
    }

    /// <summary>
    /// The sprite of an emblem part: type 1 a totem, type 2 a base (base*10 + color).
    /// </summary>
    public static string GetNameByType(int type, int id)
    {
        return (type == 1 ? "huizhang_tuteng_" : "huizhang_dise_") + id;
    }
}
