/// <summary>
/// One troop of a march's army.
/// </summary>
public class MarchArmy
{
    public int armyNum;
}
