using UnityEngine;

public enum AllPopTips_type
{
    Alaince_Gift,
    Aliance_Help,
}

/// <summary>
/// The alliance tip panel: one child a type, only the one asked for shown.
/// </summary>
public class AllPopTips : PopupPanel
{
    public void SetType(AllPopTips_type type)
    {
        foreach (AllPopTips_type t in System.Enum.GetValues(typeof(AllPopTips_type)))
        {
            transform.Find(t.ToString()).gameObject.SetActive(t == type);
        }
    }
}
