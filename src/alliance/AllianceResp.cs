/*
 * Answers an alliance request with an unsigned statusCode and an allianceId. Both are optional, so
 * a zero status or id is left off the wire and reads back as zero.
 */
namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceResp")]
  public class AllianceResp : global::ProtoBuf.IExtensible
  {
    public AllianceResp()
    {
    }

    /// <summary>
    /// DataFormat.Default on a uint gives an unsigned varint, so no value costs more than five
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"statusCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public uint statusCode { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int allianceId { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
