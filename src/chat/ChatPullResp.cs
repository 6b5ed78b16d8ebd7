/*
 * Returns a list of ChatMessage entries for a chat pull.
 */
namespace chat
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatPullResp")]
  public class ChatPullResp : global::ProtoBuf.IExtensible
  {
    public ChatPullResp()
    {
    }

    /// <summary>
    /// Get-only and created empty, so it is never null. protobuf-net adds each received message to
    /// it in wire order, and an empty list sends nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<chat.ChatMessage> messages { get; } = new global::System.Collections.Generic.List<chat.ChatMessage>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
