/// <summary>
/// Stand-in for the game's sound player: there is no audio output, so it loads the clip from
/// Resources Sound/NAME and writes "sound: NAME" to standard error in place of playing it.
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
        UnityEngine.Resources.Load<UnityEngine.AudioClip>("Sound/" + clip);
        System.Console.Error.WriteLine("sound: " + clip);
    }
}
