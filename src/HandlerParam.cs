/// <summary>
/// What an asset load hands to its LoadCallBackHandler.
/// </summary>
public class HandlerParam
{
    /// <summary>
    /// The loaded asset.
    /// </summary>
    public UnityEngine.Object assetObj;
}
