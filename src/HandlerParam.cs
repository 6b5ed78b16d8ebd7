/// <summary>
/// What an asset load hands to its LoadCallBackHandler.
/// </summary>
public class HandlerParam
{
}
