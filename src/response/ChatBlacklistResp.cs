/*
 * A blacklist reply with two repeated fields: uids as 64-bit numbers and users as ChatUser
 * entries.
 */
namespace response
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatBlacklistResp")]
  public class ChatBlacklistResp : global::ProtoBuf.IExtensible
  {
    public ChatBlacklistResp()
    {
    }

    /// <summary>
    /// Both lists are get-only and created empty, so they are never null. They are separate fields,
    /// and nothing here keeps them the same length or in matching order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"uids", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<long> uids { get; } = new global::System.Collections.Generic.List<long>();

    [global::ProtoBuf.ProtoMember(2, Name=@"users", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<chat.ChatUser> users { get; } = new global::System.Collections.Generic.List<chat.ChatUser>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
