/// <summary>
/// A local reminder as the push adapter gets it.
/// </summary>
public class PushData
{
    public string message;
    public string pushType;
    public long delaySecond;
    public long triggerTime;
    public long endTime;
}
