/// <summary>
/// Stand-in for the game's sound player: there is no audio output, so it plays nothing.
/// </summary>
public class SoundManager
{
    private static SoundManager _instance;

    public static SoundManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SoundManager();
            }
            return _instance;
        }
    }

    public void PlaySound(string clip)
    {
    }
}
