/*
 * A blacklist request holding an unsigned op and a 64-bit uid.
 */
namespace request
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatBlacklistReq")]
  public class ChatBlacklistReq : global::ProtoBuf.IExtensible
  {
    public ChatBlacklistReq()
    {
    }

    /// <summary>
    /// op is a uint in the default varint format, so it cannot carry a negative value, and op 0 is
    /// sent as nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public uint op { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long uid { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
