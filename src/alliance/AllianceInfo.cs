/*
 * A protobuf-net message for one alliance: its id, join type, slogan, nested AllianceBasicInfo,
 * gift count and rank, tagged 1 to 6.
 */
namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceInfo")]
  public class AllianceInfo : global::ProtoBuf.IExtensible
  {
    public AllianceInfo()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int allianceId { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"joinType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int joinType { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"slogan", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string slogan { get; set; }

    /// <summary>
    /// basic is null when the field is absent from the data read, so code reading basic.name must
    /// check it first.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"basic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public alliance.AllianceBasicInfo basic { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"giftCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int giftCount { get; set; }

    /// <summary>
    /// rank is a uint, so it cannot be negative; with the Default format protobuf-net writes it as
    /// a plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public uint rank { get; set; }

    /// <summary>
    /// Holds fields unknown to this class, so reading the message and writing it again keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
