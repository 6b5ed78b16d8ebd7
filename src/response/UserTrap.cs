/*
 * Maps the protobuf message UserTrap, an int id under tag 1 and two long counts under tags 2 and
 * 3, for protobuf-net. Zero values are left off the wire.
 */
namespace response
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserTrap")]
  public class UserTrap : global::ProtoBuf.IExtensible
  {
    public UserTrap()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"trapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int trapId { get; set; }

    /// <summary>
    /// A long, so a count past int range still decodes. Changing this to int would truncate larger
    /// values or fail on them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"trapAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long trapAmount { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wounded", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long wounded { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
