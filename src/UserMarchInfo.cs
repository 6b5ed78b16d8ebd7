using System;
using System.Collections.Generic;

/// <summary>
/// One of the player's marches as the march views show it: the server's march, its target and
/// army, and how it gathers.
/// </summary>
public class UserMarchInfo
{
    public world.MarchInfo marchInfo;
    public long teamId;
    public int targetType;
    public int itemId;
    public List<MarchArmy> army = new List<MarchArmy>();
    /// <summary>
    /// Resources gathered an hour.
    /// </summary>
    public int gatherSpeed;
    public long armyLoad;
    public int gatherStartTime;
    public bool IsGeneryIn;

    public TimeSpan LeftTime
    {
        get { return marchInfo.LeftTime; }
    }

    /// <summary>
    /// Seconds from the march's start to its end.
    /// </summary>
    public int TotalTime
    {
        get { return marchInfo.endTime - marchInfo.startTime; }
    }

    public common.Position EndPosition
    {
        get { return marchInfo.target; }
    }
}
