/// <summary>
/// The game itself, once the start has brought the resources up to date.
/// </summary>
public class Game
{
    private static Game _instance;

    public static Game Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Game();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Makes the player's data holders before the login fills them.
    /// </summary>
    public void InitGameData()
    {
        Data.DataManager manager = Data.DataManager.Manager;
    }
}
