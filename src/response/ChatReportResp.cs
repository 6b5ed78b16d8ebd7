/*
 * A reply with no fields of its own; it serializes to zero bytes unless extension data was kept
 * from an earlier read.
 */
namespace response
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatReportResp")]
  public class ChatReportResp : global::ProtoBuf.IExtensible
  {
    public ChatReportResp()
    {
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
