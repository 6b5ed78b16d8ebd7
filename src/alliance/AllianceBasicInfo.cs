/*
 * A protobuf-net message holding an alliance's tag, name, language and three logo numbers, nested
 * in AllianceComment and AllianceInfo. On the wire, each field is known by its ProtoMember number,
 * not by its property name or order, so those numbers must stay as they are.
 */
namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBasicInfo")]
  public class AllianceBasicInfo : global::ProtoBuf.IExtensible
  {
    public AllianceBasicInfo()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tag { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string language { get; set; }

    /// <summary>
    /// The logo fields are plain int varints (TwosComplement); a negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"logoBase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int logoBase { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"logoColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int logoColor { get; set; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"logoTotem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int logoTotem { get; set; }

    /// <summary>
    /// Holds fields read from the wire that this class has no member for, so writing the message
    /// again keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
