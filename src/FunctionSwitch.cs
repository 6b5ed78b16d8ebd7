/// <summary>
/// Which of the game's functions are switched on. All are.
/// </summary>
public static class FunctionSwitch
{
    public static bool FunctionOn(string name)
    {
        return true;
    }
}
