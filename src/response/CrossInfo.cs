/*
 * Carries a single int serverId. A serverId of 0 is not written, so an empty message and one for
 * server 0 read back the same.
 */
namespace response
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CrossInfo")]
  public class CrossInfo : global::ProtoBuf.IExtensible
  {
    public CrossInfo()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int serverId { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
