/*
 * A chat report holding a 64-bit uid, an unsigned sid, a name and the content text. Each field is
 * optional, so a null string or a zero number is not sent.
 */
namespace request
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatReportReq")]
  public class ChatReportReq : global::ProtoBuf.IExtensible
  {
    public ChatReportReq()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long uid { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public uint sid { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name { get; set; }

    /// <summary>
    /// content is a length-prefixed UTF-8 string. This class sets no length limit on it, so any cap
    /// on report size comes from elsewhere.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
