/*
 * Maps the protobuf message UserProfile, a string under tag 1 and five ints under tags 2 to 6, for
 * protobuf-net to read and write. A field the sender omits keeps its default.
 */
namespace response
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserProfile")]
  public class UserProfile : global::ProtoBuf.IExtensible
  {
    public UserProfile()
    {
    }

    /// <summary>
    /// Absent on the wire, this stays null rather than empty, so readers must check before using
    /// it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name { get; set; }

    /// <summary>
    /// TwosComplement writes a plain varint, so a negative value here takes ten bytes, while a zero
    /// is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nationFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nationFlag { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vipLevel { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vipPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vipPoints { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vipDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vipDays { get; set; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vipTomorrowPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vipTomorrowPoints { get; set; }

    /// <summary>
    /// Storage for fields with undeclared tags. Extensible.GetExtensionObject creates it only when
    /// asked with createIfMissing true, so it stays null for messages with no such fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
