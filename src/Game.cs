using System;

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
    /// Raised once a second.
    /// </summary>
    public event Action FrameSec;

    private float m_secondTime;

    /// <summary>
    /// Runs each frame (from UIManager): raises FrameSec each time a whole second has passed.
    /// </summary>
    public void OnFrame(float deltaTime)
    {
        m_secondTime += deltaTime;
        if (m_secondTime < 1f)
        {
            return;
        }
        m_secondTime -= 1f;
        if (FrameSec != null)
        {
            FrameSec();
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
