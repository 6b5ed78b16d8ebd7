/// <summary>
/// The player's resources, from the login reply.
/// </summary>
public class Resource
{
    public long gold;
}
