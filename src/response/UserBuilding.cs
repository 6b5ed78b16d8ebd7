/*
 * Maps the protobuf message UserBuilding onto three int properties, which protobuf-net reads and
 * writes under tags 1 to 3 as varints.
 */
namespace response
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserBuilding")]
  public class UserBuilding : global::ProtoBuf.IExtensible
  {
    public UserBuilding()
    {
    }

    /// <summary>
    /// Not required, so protobuf-net leaves a zero value off the wire and a missing field reads
    /// back as 0, the same as an explicit 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buildId { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state { get; set; }

    /// <summary>
    /// Holds wire fields whose tags this class does not declare, so they survive a decode and
    /// re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
