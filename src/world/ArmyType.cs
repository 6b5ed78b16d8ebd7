namespace world
{
    /// <summary>
    /// The kind of a march's army.
    /// </summary>
    public enum ArmyType
    {
        ARMY_GATHER = 1,
        ARMY_SCOUTING = 2,
        ARMY_REINFORCE = 3,
        ARMY_TRANSFER = 4,
        ARMY_OCCUPY = 5,
        ARMY_GARRISON = 6,
    }
}
