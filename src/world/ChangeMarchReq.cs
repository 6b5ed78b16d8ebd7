/*
 * Protobuf-net contract for ChangeMarchReq, carrying a single long marchId under tag 1. A zero id
 * is not written to the wire.
 */
namespace world
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeMarchReq")]
  public class ChangeMarchReq : global::ProtoBuf.IExtensible
  {
    public ChangeMarchReq()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"marchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long marchId { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
