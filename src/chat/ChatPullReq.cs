/*
 * Asks for the chat of one channel, with a 64-bit time value. Both fields are optional, so channel
 * 0 and time 0 are sent as nothing.
 */
namespace chat
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatPullReq")]
  public class ChatPullReq : global::ProtoBuf.IExtensible
  {
    public ChatPullReq()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int channel { get; set; }

    /// <summary>
    /// A long in TwosComplement, so any negative time is encoded in ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long time { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
