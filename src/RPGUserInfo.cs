/// <summary>
/// Holds a user ID; GlobalRPG keeps one shared instance.
/// </summary>
public class RPGUserInfo
{
	public long userID;
}
