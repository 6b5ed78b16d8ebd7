/*
 * One chat line: an int channel, the text in msg, and the sender as a nested ChatUser.
 * ChatPullResp carries these in its messages list.
 */
namespace chat
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatMessage")]
  public class ChatMessage : global::ProtoBuf.IExtensible
  {
    public ChatMessage()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int channel { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string msg { get; set; }

    /// <summary>
    /// Null when the sender field was absent from the bytes, since the property is only set when
    /// that field is read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public chat.ChatUser sender { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
