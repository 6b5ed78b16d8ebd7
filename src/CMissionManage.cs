/// <summary>
/// The player's quests.
/// </summary>
public static class CMissionManage
{
    /// <summary>
    /// Nothing in the code records the quests' states, so each is None.
    /// </summary>
    public static MissionState GetMissionState(int questId)
    {
        return MissionState.None;
    }
}
