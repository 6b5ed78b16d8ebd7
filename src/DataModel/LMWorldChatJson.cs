namespace DataModel
{
    /// <summary>
    /// A chat line as JSON: the sender's id and the text.
    /// </summary>
    public class LMWorldChatJson
    {
        public string ID;
        public string Message;
    }
}
