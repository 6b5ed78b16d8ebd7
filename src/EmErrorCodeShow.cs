/// <summary>
/// How an error code's text is shown (the error_code table's type).
/// </summary>
public enum EmErrorCodeShow
{
    MESSAGE_BOX = 1,
}
