using UnityEngine;

/// <summary>
/// What the game keeps on the device between starts.
/// </summary>
public static class SaveDataManager
{
    private const string FirstLoginKey = "IsFirstLogin";

    /// <summary>
    /// True until the player has logged in once on this device.
    /// </summary>
    public static bool IsFirstLogin()
    {
        return PlayerPrefs.GetInt(FirstLoginKey, 1) == 1;
    }

    public static void SetFirstLogin(bool first)
    {
        PlayerPrefs.SetInt(FirstLoginKey, first ? 1 : 0);
    }
}
