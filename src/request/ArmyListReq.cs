/*
 * Asks for an army list of one int type. Type 0 is the default, so it is sent as an empty message
 * that the receiver reads back as type 0.
 */
namespace request
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArmyListReq")]
  public class ArmyListReq : global::ProtoBuf.IExtensible
  {
    public ArmyListReq()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
