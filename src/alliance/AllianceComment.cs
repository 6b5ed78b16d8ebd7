/*
 * A protobuf-net message for one alliance comment: the alliance id and its nested basic info, the
 * writer's name, the text, and commentTime as an int. An optional field left at 0 or null is not
 * written by protobuf-net.
 */
namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceComment")]
  public class AllianceComment : global::ProtoBuf.IExtensible
  {
    public AllianceComment()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int allianceId { get; set; }

    /// <summary>
    /// A nested message; it stays null when the field is absent from the data read, so check it
    /// before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"allianceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public alliance.AllianceBasicInfo allianceInfo { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userName { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"commentText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string commentText { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"commentTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int commentTime { get; set; }

    /// <summary>
    /// Holds fields unknown to this class, so reading the message and writing it again keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
