/*
 * Summarises one alliance as a protobuf-net message: its id, a nested basic record, power, member
 * counts, giftLevel and joinType. Each field is optional, so a receiver gets 0 for numbers that
 * were not sent and null for basic.
 */
namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceSimpleInfo")]
  public class AllianceSimpleInfo : global::ProtoBuf.IExtensible
  {
    public AllianceSimpleInfo()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int allianceId { get; set; }

    /// <summary>
    /// Written as a length-prefixed nested message. When the sender leaves it null it is skipped,
    /// so readers must check for null before using it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"basic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public alliance.AllianceBasicInfo basic { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long power { get; set; }

    /// <summary>
    /// members and maxMembers are independent fields; nothing here keeps members at or below
    /// maxMembers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int members { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maxMembers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxMembers { get; set; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"giftLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int giftLevel { get; set; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"joinType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int joinType { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
