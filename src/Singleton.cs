/// <summary>
/// A class with one instance, made and initialised on first use.
/// </summary>
public class Singleton<T> where T : Singleton<T>, new()
{
    private static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
                _instance.Init();
            }
            return _instance;
        }
    }

    public static T GetInstance()
    {
        return instance;
    }

    public virtual void Init()
    {
    }
}
